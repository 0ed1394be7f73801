/*
 * Fetches the SNMP server configurations through the proxy, writes a PowerShell copy of the first
 * one to the pipeline and returns the proxy's status record either way.
 */
using Obrotro.Fma.Sdk.CommonCmdlets;
using System.Linq;
using System.Management.Automation;

namespace Obrotro.Monitor.Sdk.Commands
{
    /// <summary>
    /// Gets the snmp server configuration details for the input notificationid.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "MonitorNotificationSnmpServerConfiguration")]
    [OutputType(typeof(MonitorNotificationSnmpServerConfiguration))]
    public class GetMonitorNotificationSnmpServerConfigurationCommand : LoggingCmdletBase
    {
        /// <summary>
        /// Executes the command.
        /// </summary>
        protected override ReturnRecord Process()
        {
            var result = Proxy.GetMonitorNotificationSnmpServerConfiguration(out MonitorNotificationSnmpServerConfiguration[] configurations);
            // A failed call, a null array or an empty array all emit nothing.
            if (result.IsSuccess && configurations != null && configurations.Any())
            {
                // Only the first configuration is emitted; any others are dropped.
                WriteObject(Obrotro.Monitor.Sdk.PowerShell.MonitorNotificationSnmpServerConfiguration.Copy(configurations.First()), true);
            }

            return result;
        }
    }
}
