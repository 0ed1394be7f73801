/*
 * Three data-contract choices numbered 0 to 2; Never, at 0, is what an unassigned field holds.
 */
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects.VirtualChannel
{
    [Description]
    [DataContract]
    public enum UsbConnectEnum
    {
        [EnumMember]
        Never = 0,
        [EnumMember]
        Ask = 1,
        [EnumMember]
        Always = 2
    }
}
