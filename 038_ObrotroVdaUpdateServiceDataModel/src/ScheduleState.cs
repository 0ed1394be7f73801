/*
 * Data-contract enum of a schedule's upgrade progress. NotScheduled is first, so it is the default
 * value.
 */
using System.Runtime.Serialization;

namespace Obrotro.VdaUpdateService.DataModel
{
    [DataContract] public enum ScheduleState {
       [EnumMember] NotScheduled,
       [EnumMember] UpgradeScheduled,
       [EnumMember] UpgradeInProgress,
       [EnumMember] UpgradeCancelled,
       [EnumMember] UpgradeFailed,
       [EnumMember] UpgradeSuccessful
    }
}
