/*
 * Four data-contract quality levels where a higher number names a lower quality, from Lossless at
 * 0 to Low at 3.
 */
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects.UserExperience
{
    [Description]
    [DataContract]
    public enum GraphicsQualityEnum
    {
        [EnumMember]
        Lossless = 0,
        [EnumMember]
        High = 1,
        [EnumMember]
        Medium = 2,
        [EnumMember]
        Low = 3
    }
}
