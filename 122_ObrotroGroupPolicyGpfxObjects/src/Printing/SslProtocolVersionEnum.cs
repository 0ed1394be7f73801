/*
 * Five data-contract members numbered 0 to 4 in ascending protocol order; ALL is 0, so an
 * unassigned field holds it.
 */
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects.Printing
{
    [Description]
    [DataContract]
    public enum SslProtocolVersionEnum
    {
        [EnumMember]
        ALL = 0,
        [EnumMember]
        TLS1 = 1,
        [EnumMember]
        TLS11 = 2,
        [EnumMember]
        TLS12 = 3,
        [EnumMember]
        TLS13 = 4
    }
}
