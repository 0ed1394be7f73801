/*
 * IsState-described tri-state with UseDefault as its third member; a separate type from same-named
 * enums elsewhere, so converting needs a cast.
 */
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects.SccmConnector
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
