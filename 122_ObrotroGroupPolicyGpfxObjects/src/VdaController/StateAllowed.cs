/*
 * IsState-described tri-state with Allowed at 1 and Prohibited at 2; NotConfigured, at 0, is the
 * default value.
 */
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects.VdaController
{
    [Description("IsState")]
    [DataContract]
    public enum StateAllowed
    {
        [EnumMember]
        NotConfigured = 0,
        [EnumMember]
        Allowed = 1,
        [EnumMember]
        Prohibited = 2
    }
}
