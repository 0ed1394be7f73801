/*
 * IsState-described tri-state whose third member is UseDefault instead of Disabled; NotConfigured,
 * at 0, is the default value.
 */
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects.Printing
{
    [Description("IsState")]
    [DataContract]
    public enum StateDefault
    {
        [EnumMember]
        NotConfigured = 0,
        [EnumMember]
        Enabled = 1,
        [EnumMember]
        UseDefault = 2
    }
}
