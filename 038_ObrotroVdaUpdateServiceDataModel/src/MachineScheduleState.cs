/*
 * Lists the stages of a machine's scheduled upgrade, used by MachineStatus and
 * MachineUpgradeObject. A schedule runs from scheduled through in-window and in-progress to an
 * outcome. Unknown is first and therefore the default.
 */
using System.Runtime.Serialization;

namespace Obrotro.VdaUpdateService.DataModel
{
    public enum MachineScheduleState
    {
        [EnumMember]
        Unknown,
        [EnumMember]
        UpgradeScheduled,
        [EnumMember]
        UpgradeInUpgradeWindow,
        [EnumMember]
        UpgradeInProgress,
        [EnumMember]
        UpgradeCancelled,
        [EnumMember]
        UpgradeFailed,
        [EnumMember]
        UpgradeSuccess,
        [EnumMember]
        UpgradeValidationFailed
    }
}
