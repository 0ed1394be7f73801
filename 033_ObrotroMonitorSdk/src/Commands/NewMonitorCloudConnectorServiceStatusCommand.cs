using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.Monitor.Sdk.Commands
{
    /// <summary>
    /// Registers a Connector host service status.
    /// </summary>
    [Cmdlet(VerbsCommon.New, "MonitorCloudConnectorServiceStatus")]
    [OutputType(typeof(bool))]
    public class NewMonitorCloudConnectorServiceStatusCommand : LoggingCmdletBase
    {
        #region Parameters

        /// <summary>
        /// Designator to identify whether the connector service is running or not.
        /// </summary>
        [Parameter(Mandatory = true)]
        public string ServiceStatus { get; set; }

        /// <summary>
        /// Name of the machine for which service needs to be updated.
        /// </summary>
        [Parameter(Mandatory = true)]
        [ValidateLength(0, 255)]
        public string ConnectorName { get; set; }

        /// <summary>
        /// Name of the zone to which the machine belongs.
        /// </summary>
        [Parameter(Mandatory = true)]
        [ValidateLength(0, 255)]
        public string ZoneName { get; set; }

        #endregion

        /// <summary>
        /// Executes the command.
        /// </summary>
        protected override ReturnRecord Process()
        {
            // ServiceStatus is passed through as given; the length checks apply only to
            // ConnectorName and ZoneName, and both allow an empty string.
            var connectorServiceStatus = new MonitorCloudConnectorServiceStatus
            {
                ServiceStatus = ServiceStatus,
                ConnectorName = ConnectorName,
                ZoneName = ZoneName
            };

            // The service record is returned to the base class, while the pipeline only gets its
            // success flag as a bool.
            var returnrecord = Proxy.AddCloudConnectorServiceStatus(connectorServiceStatus);
            // Callers get true or false rather than the created status, which matches the declared
            // bool output type.
            WriteObject(returnrecord.IsSuccess);
            return returnrecord;
        }
    }
}
