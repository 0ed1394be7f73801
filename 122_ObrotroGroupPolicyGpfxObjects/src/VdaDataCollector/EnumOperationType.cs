/*
 * Three data-contract members numbered 0 to 2; Timer, at 0, is the default, since no None member
 * exists.
 */
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects.VdaDataCollector
{
    [Description]
    [DataContract]
    public enum EnumOperationType
    {
        [EnumMember]
        Timer = 0,
        [EnumMember]
        Event = 1,
        [EnumMember]
        EventLog = 2
    }
}
