/*
 * Looks up notification policies by Uid, by name, or all of them. The email actions are fetched as
 * well, and both are combined into the formatted policy objects that are written out.
 */
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Monitor.Sdk.Commands;
using Obrotro.Monitor.Sdk.PowerShell;
using System.Collections.Generic;
using System.Management.Automation;

namespace Obrotro.Monitor.Sdk.Commands
{
    [Cmdlet(VerbsCommon.Get, "MonitorNotificationPolicy")]
    [OutputType(typeof(MonitorNotificationPolicy))]
    public class GetMonitorNotificationPolicyCommand : LoggingCmdletBase
    {
        [Parameter(Mandatory = false, ParameterSetName = "idSet")]
        public long? Uid { get; set; }

        [Parameter(Mandatory = true, ParameterSetName = "nameSet")]
        public string Name { get; set; }

        protected override ReturnRecord Process()
        {
            ReturnRecord returnRecord;
            MonitorNotificationRuleGroup[] policies;
            // Uid takes precedence over Name; with neither given, all policies are requested.
            if (this.Uid != null)
            {
                this.WriteVerbose("Getting Notification Policy: Uid = " + this.Uid);
                returnRecord = this.Proxy.GetMonitorNotificationRuleGroup(out policies, null, this.Uid);
            }
            else if (this.Name != null)
            {
                this.WriteVerbose("Getting Notification Policy: Name = " + this.Name);
                returnRecord = this.Proxy.GetMonitorNotificationRuleGroup(out policies, null, null, null, this.Name);
            }
            else
            {
                this.WriteVerbose("Getting All Notification Policies");
                returnRecord = this.Proxy.GetMonitorNotificationRuleGroup(out policies);
            }
            // A null array logs an empty count.
            this.WriteVerbose("Received " + policies?.Length + " Notification Policies");
            if (!returnRecord.IsSuccess)
            {
                return returnRecord;
            }

            this.WriteVerbose("Formatting Notification Policies Output");
            // The return record of this call is ignored, so formatting proceeds with whatever
            // emailActions holds.
            this.Proxy.GetMonitorNotificationActionEmail(out MonitorNotificationActionEmail[] emailActions);
            IList<MonitorNotificationPolicy> formattedPolicies = MonitorNotificationPolicy.CreateOutputObject(policies, emailActions);
            // With enumeration on, each policy is written to the pipeline separately instead of as
            // one list.
            this.WriteObject(formattedPolicies, true);

            return returnRecord;
        }
    }
}
