using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.Monitor.Sdk.Commands
{
    /// <summary>
    /// Creates the Monitor LHC report.
    /// </summary>
    [Cmdlet(VerbsCommon.New, "MonitorLhcReports")]
    [OutputType(typeof(bool))]
    public class NewMonitorLhcReportsCommand : LoggingCmdletBase
    {
        /// <summary>
        /// Gets or sets the end date.
        /// </summary>
        [Parameter(Mandatory = true)]
        public System.DateTime EndDate { get; set; }

        /// <summary>
        /// Gets or sets the duration.
        /// </summary>
        [Parameter(Mandatory = true)]
        public float Duration { get; set; }

        /// <summary>
        /// Gets or sets the machine in zone count.
        /// </summary>
        [Parameter(Mandatory = true)]
        public int MachineInZoneCount { get; set; }

        /// <summary>
        /// Gets or sets the machine registered count.
        /// </summary>
        [Parameter(Mandatory = true)]
        public int MachineRegisteredCount { get; set; }

        /// <summary>
        /// Gets or sets the reconnected session count.
        /// </summary>
        [Parameter(Mandatory = true)]
        public int ReconnectedSessionCount { get; set; }

        /// <summary>
        /// Gets or sets the session brokered count.
        /// </summary>
        [Parameter(Mandatory = true)]
        public int SessionBrokeredCount { get; set; }

        /// <summary>
        /// Gets or sets the zone name.
        /// </summary>
        [Parameter(Mandatory = true)]
        public string ZoneName { get; set; }

        /// <summary>
        /// Gets or sets the controller name.
        /// </summary>
        [Parameter(Mandatory = true)]
        public string ControllerName { get; set; }

        /// <summary>
        /// Executes the cmdlet.
        /// </summary>
        protected override ReturnRecord Process()
        {
            // The report window is derived from EndDate and Duration, where Duration is in
            // minutes.
            var monitorLhcReport = new MonitorLhcReport
            {
                StartDate = this.EndDate.AddMinutes(-((double)this.Duration)),
                EndDate = this.EndDate,
                MachineInZoneCount = this.MachineInZoneCount,
                MachineRegisteredCount = this.MachineRegisteredCount,
                ReconnectedSessionCount = this.ReconnectedSessionCount,
                SessionBrokeredCount = this.SessionBrokeredCount,
                ZoneName = this.ZoneName,
                ControllerName = this.ControllerName
            };

            // The counts are sent unchecked, so a negative or inconsistent value reaches the
            // service as given.
            var returnRecord = this.Proxy.AddLhcReport(monitorLhcReport);
            // Only the success flag is written; the record itself goes back to the base class.
            this.WriteObject(returnRecord.IsSuccess);
            return returnRecord;
        }
    }
}
