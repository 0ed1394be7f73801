/*
 * Describes one machine's scheduled upgrade. The machine is identified by both a Guid and an
 * integer uid. The schedule has a UTC start and a window in whole hours. It names the target
 * version and separate workstation and server package locations.
 */
using System;

namespace Obrotro.VdaUpdateService.DataModel
{
    public class MachineScheduleObject
    {
        public System.Guid MachineUUID { get; set; }
        public int MachineUid { get; set; }
        public string MachineName { get; set; }
        public DateTime ScheduledTimeInUtc { get; set; }
        public Int32 DurationInHours { get; set; }
        public string UpgradeVersion { get; set; }
        public string VdaWorkstationPackageUri { get; set; }
        public string VdaServerPackageUri { get;  set; }
    }
}
