/*
 * Three data-contract members with sparse values -1, 6 and 8; no member is 0, the value of an
 * unassigned field.
 */
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects.VdaMiscellanea
{
    [Description]
    [DataContract]
    public enum CPUUsageProcessPriorityClass
    {
        [EnumMember]
        Disabled = -1,
        [EnumMember]
        Low  = 6,
        [EnumMember]
        BelowNormalOrLow  = 8
    }
}
