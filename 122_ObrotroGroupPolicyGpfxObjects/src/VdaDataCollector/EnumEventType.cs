/*
 * Five data-contract event kinds numbered 0 to 4; None, at 0, is the value of any field left
 * unassigned.
 */
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects.VdaDataCollector
{
    [Description]
    [DataContract]
    public enum EnumEventType
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        Creation = 1,
        [EnumMember]
        Deletion = 2,
        [EnumMember]
        Operation = 3,
        [EnumMember]
        Modification = 4
    }
}
