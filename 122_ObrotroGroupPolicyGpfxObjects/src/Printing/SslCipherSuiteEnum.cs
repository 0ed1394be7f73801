/*
 * Three data-contract members numbered 0 to 2; ALL is 0, so an unassigned field holds ALL.
 */
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects.Printing
{
    [Description]
    [DataContract]
    public enum SslCipherSuiteEnum
    {
        [EnumMember]
        ALL = 0,
        [EnumMember]
        COM = 1,
        [EnumMember]
        GOV = 2
    }
}
