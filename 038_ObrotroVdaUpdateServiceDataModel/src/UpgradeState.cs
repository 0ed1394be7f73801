/*
 * Data-contract enum of a machine's upgrade standing, used by MachineObject. MissingUpgradeType is
 * first, so it, not Unknown, is the default value.
 */
using System.Runtime.Serialization;

namespace Obrotro.VdaUpdateService.DataModel
{
    [DataContract]
    public enum UpgradeState
    {
        [EnumMember]
        MissingUpgradeType,
        [EnumMember]
        UpgradeScheduled,
        [EnumMember]
        UpgradeAvailable,
        [EnumMember]
        UpToDate,
        [EnumMember]
        Unknown
    }
}
