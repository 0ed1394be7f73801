/*
 * Describes a machine's upgrade by name, Guid and integer uid. It adds the schedule state, the
 * last state change, the UTC start, the window in hours and the target version. It has the same
 * schedule fields as MachineStatus but no status message.
 */
using System;

namespace Obrotro.VdaUpdateService.DataModel
{
    public class MachineUpgradeObject
    {
        public string MachineName { get; set; }
        public System.Guid MachineUUID { get; set; }
        public int MachineUid { get; set; }
        public MachineScheduleState State { get; set; }
        public DateTime LastStateChangeInUtc { get; set; }
        public DateTime ScheduledTimeInUtc { get; set; }
        public Int32 DurationInHours { get; set; }
        public string UpgradeVersion { get; set; }
    }
}
