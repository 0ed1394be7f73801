/*
 * Three data-contract logging levels numbered 0 to 2, ordered from Disabled to LogAllEvents;
 * Disabled is the default value.
 */
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects.VirtualChannel
{
    [Description]
    [DataContract]
    public enum VirtualChannelWhiteListLoggingEnum
    {
        [EnumMember]
        Disabled = 0,
        [EnumMember]
        LogWarningsOnly = 1,
        [EnumMember]
        LogAllEvents = 2
    }
}
