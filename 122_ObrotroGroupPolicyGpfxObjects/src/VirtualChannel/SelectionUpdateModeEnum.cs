/*
 * Four data-contract modes numbered 0 to 3, whose names run from denying updates in both
 * directions, through one direction, to neither.
 */
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects.VirtualChannel
{
    [Description]
    [DataContract]
    public enum SelectionUpdateModeEnum
    {
        [EnumMember]
        AllUpdatesDenied = 0,
        [EnumMember]
        UpdateToClientDenied = 1,
        [EnumMember]
        UpdateToHostDenied = 2,
        [EnumMember]
        AllUpdatesAllowed = 3
    }
}
