/*
 * Four data-contract options numbered 0 to 3. The type and three members carry a Description of
 * the form InternalName=..., which pairs each with a second name beside its serialized member
 * name.
 */
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects.Printing
{
    [Description("InternalName=RetainPrinterPropertiesEnum")]
    [DataContract]
    public enum PrinterPropertiesRetentionOption
    {
        [EnumMember]
        [Description("InternalName=OnClient")]
        SavedOnClientDevice = 0,
        [EnumMember]
        [Description("InternalName=OnHost")]
        RetainedInUserProfile = 1,
        [EnumMember]
        [Description("InternalName=FallbackToHost")]
        FallbackToProfile = 2,
        /// <summary>
        /// Unlike the other members, DoNotRetain carries no InternalName description.
        /// </summary>
        [EnumMember]
        DoNotRetain = 3
    }
}
