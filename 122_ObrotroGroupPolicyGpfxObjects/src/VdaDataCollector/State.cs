/*
 * Tri-state setting described as IsState, numbered 0 to 2; NotConfigured is the default value.
 */
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects.VdaDataCollector
{
    [Description("IsState")]
    [DataContract]
    public enum State
    {
        [EnumMember]
        NotConfigured = 0,
        [EnumMember]
        Enabled = 1,
        [EnumMember]
        Disabled = 2
    }
}
