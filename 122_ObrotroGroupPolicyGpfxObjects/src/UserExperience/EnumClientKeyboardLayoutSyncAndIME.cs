/*
 * Three data-contract members numbered 0 to 2; NotSupport, at 0, is what an unassigned field
 * holds.
 */
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects.UserExperience
{
    [Description]
    [DataContract]
    public enum EnumClientKeyboardLayoutSyncAndIME
    {
        [EnumMember]
        NotSupport = 0,
        [EnumMember]
        ClientKeyboardLayoutSync = 1,
        [EnumMember]
        ClientKeyboardLayoutSyncAndIME = 2
    }
}
