/*
 * Fetches the email server configurations and writes a copy of the first one whose protocol is
 * SMTP, SMTP-SSL or SMTP-TLS. Nothing is written when the call fails or no configuration matches.
 */
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Monitor.Sdk.Commands;
using Obrotro.Monitor.Sdk.PowerShell;
using System.Linq;
using System.Management.Automation;

namespace Obrotro.Monitor.Sdk.Commands
{
    [Cmdlet(VerbsCommon.Get, "MonitorNotificationEmailServerConfiguration")]
    [OutputType(typeof(MonitorNotificationEmailServerConfiguration))]
    public class GetMonitorNotificationEmailServerConfigurationCommand : LoggingCmdletBase
    {
        protected override ReturnRecord Process()
        {
            MonitorNotificationEmailServerConfiguration[] configs;
            ReturnRecord returnRecord = this.Proxy.GetMonitorNotificationEmailServerConfiguration(out configs);

            if (returnRecord.IsSuccess &&
                configs != null &&
                configs.Any())
            {
                // Filter out non-SMTP configurations, return the first SMTP configuration
                var smtp = configs.FirstOrDefault(x =>
                x.Protocol.ToUpperInvariant().Equals("SMTP") ||
                    x.Protocol.ToUpperInvariant().Equals("SMTP-SSL") ||
                    x.Protocol.ToUpperInvariant().Equals("SMTP-TLS"));

                if (smtp != null)
                {
                    // A copy is written, not the proxy's object itself.
                    this.WriteObject(Obrotro.Monitor.Sdk.PowerShell.MonitorNotificationEmailServerConfiguration.Copy(smtp));
                }
            }

            return returnRecord;
        }
    }
}
