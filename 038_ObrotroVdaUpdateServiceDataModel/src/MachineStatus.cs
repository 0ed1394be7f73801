/*
 * Reports one machine's upgrade status by Uuid. It gives the current schedule state with a message
 * and when that state last changed. It also gives the scheduled UTC start, window hours and target
 * version.
 */
using System;

namespace Obrotro.VdaUpdateService.DataModel
{
    public class MachineStatus
    {
        public System.Guid Uuid { get; set; }
        public MachineScheduleState State { get; set; }
        public string StatusMessage { get; set; }
        public DateTime LastStateChangeInUtc { get; set; }
        public DateTime ScheduledTimeInUtc { get; set; }
        public Int32 DurationInHours { get; set; }
        public string UpgradeVersion { get; set; }
    }
}
