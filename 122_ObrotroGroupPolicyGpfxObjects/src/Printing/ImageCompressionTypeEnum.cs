/*
 * Five data-contract compression options numbered -1 to 3, serialized by their member names.
 */
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects.Printing
{
    [Description]
    [DataContract]
    public enum ImageCompressionTypeEnum
    {
        /// <summary>
        /// This member sits below zero, so an unassigned field holds LosslessCompression (0), not
        /// NoCompression.
        /// </summary>
        [EnumMember]
        NoCompression = -1,
        [EnumMember]
        LosslessCompression  = 0,
        [EnumMember]
        MinimumCompression = 1,
        [EnumMember]
        MediumCompression  = 2,
        [EnumMember]
        MaximumCompression  = 3
    }
}
