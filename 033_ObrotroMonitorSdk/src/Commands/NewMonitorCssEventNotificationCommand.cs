using Obrotro.Monitor.Sdk.PowerShell;
using System;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.Monitor.Sdk.Commands
{
    /// <summary>
    /// Command to raise a css event notification.
    /// </summary>
    [Cmdlet(VerbsCommon.New, "MonitorCssEventNotification", DefaultParameterSetName = "NoDefinitions")]
    [OutputType(typeof(bool))]
    public class NewMonitorCssEventNotificationCommand : LoggingCmdletBase
    {
        #region Parameters

        /// <summary>
        /// Mandatory css mode notification.
        /// </summary>
        [Parameter(Mandatory = true)]
        public int Mode { get; set; }

        /// <summary>
        /// Mandatory css level notification.
        /// </summary>
        [Parameter(Mandatory = true)]
        public int Level { get; set; }

        /// <summary>
        /// Count of the import failures.
        /// </summary>
        [Parameter(Mandatory = false)]
        public int ConsecutiveDbImportFailCount { get; set; }

        /// <summary>
        /// Mandatory css source machine name.
        /// </summary>
        [Parameter(Mandatory = true)]
        public string SourceMachineName { get; set; }

        /// <summary>
        /// Mandatory css resource location id.
        /// </summary>
        [Parameter(Mandatory = true)]
        public Guid ResourceLocId { get; set; }

        /// <summary>
        /// Mandatory css notification creation time.
        /// </summary>
        [Parameter(Mandatory = true)]
        public DateTime NotificationTime { get; set; }

        #endregion

        /// <summary>
        /// Executes the cmdlet.
        /// </summary>
        protected override ReturnRecord Process()
        {
            // ConsecutiveDbImportFailCount is optional and left at zero when not given; Mode and
            // Level go through unchecked as plain integers.
            var monitorCssEventNotification = new MonitorNotificationCssEvent
            {
                Mode = Mode,
                Level = Level,
                ConsecutiveDbImportFailCount = ConsecutiveDbImportFailCount,
                SourceMachineName = SourceMachineName,
                ResourceLocId = ResourceLocId,
                NotificationTime = NotificationTime
            };

            // The service decides whether the event is accepted; only its success flag is written,
            // and the full record goes back to the base class.
            var returnRecord = Proxy.NewMonitorCssEventNotification(monitorCssEventNotification);
            // Writing the flag keeps output matching the bool OutputType, so scripts can test the
            // result directly.
            WriteObject(returnRecord.IsSuccess);
            return returnRecord;
        }
    }
}
