using Obrotro.Monitor.Sdk.PowerShell;
using System;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.Monitor.Sdk.Commands
{
    /// <summary>
    /// Command to create a policy.
    /// </summary>
    [Cmdlet(VerbsCommon.New, "MonitorNotificationPolicy", DefaultParameterSetName = "NoDefinitions")]
    [OutputType(typeof(MonitorNotificationPolicy))]
    public class NewMonitorNotificationPolicyCommand : LoggingCmdletBase
    {
        #region Parameters

        /// <summary>
        /// Mandatory policy name.
        /// </summary>
        [Parameter(Mandatory = true)]
        [ValidateNotNullOrEmpty]
        public string Name { get; set; }

        /// <summary>
        /// Optional policy description.
        /// </summary>
        [Parameter(Mandatory = false)]
        public string Description { get; set; }

        /// <summary>
        /// Webhook url to post notificatios.
        /// </summary>
        [Parameter(Mandatory = false)]
        public string Webhook { get; set; }

        /// <summary>
        /// Specifies if snmp traps will be sent as part of notifications.
        /// </summary>
        [Parameter(Mandatory = false)]
        public bool IsSnmpEnabled { get; set; }

        /// <summary>
        /// Specifies if the policy is enabled.
        /// </summary>
        [Parameter(Mandatory = false)]
        public bool Enabled{ get; set; }

        #endregion

        /// <summary>
        /// Executes the cmdlet.
        /// </summary>
        protected override ReturnRecord Process()
        {
            // Both names are reserved; the delete and condition-removal commands reject them too.
            // The check ignores case, so any casing is refused.
            if (Name.Equals("Local Host Caching Alert", StringComparison.OrdinalIgnoreCase)
                || Name.Equals("Local Host Cache - Config Sync Failure", StringComparison.OrdinalIgnoreCase))
            {
                // This throws instead of returning a failure record, so the service is never
                // called with a reserved name.
                throw new ArgumentException($"Cannot create policy with name \"{Name}\"");
            }

            // The policy is created with no rules. Unset strings are sent as empty strings, and
            // the state is sent as enum names such as "Enabled".
            var ruleGroup = new MonitorNotificationRuleGroup
            {
                Name = Name,
                NotificationGroupState = Enabled ? NotificationGroupState.Enabled.ToString("G") : NotificationGroupState.Disabled.ToString("G"),
                Description = Description ?? string.Empty,
                IsSnmpEnabled = IsSnmpEnabled,
                Webhook = Webhook ?? string.Empty,
                NotificationRules = null
            };
            // The same call that creates the group is used to mark groups Deleted, so the group
            // state decides what it does.
            var result = Proxy.SetMonitorNotificationRuleGroup(out MonitorNotificationRuleGroup[] createdGroups, new[] { ruleGroup });
            if (result.IsSuccess)
            {
                // The output is built only on success; on failure the record is returned and
                // nothing is written.
                WriteObject(MonitorNotificationPolicy.CreateOutputObject(createdGroups, null), true);
            }

            return result;
        }
    }
}
