/*
 * Disables selected alert conditions of one notification policy. The policy uid comes from the
 * piped object or the Uid parameter, and the group is looked up by id. The two built-in Local Host
 * Cache names are refused. Each requested condition is then mapped to a notification template id,
 * and the matching rule is disabled and saved through the proxy. The first failed save ends the
 * run and is returned.
 */
using Obrotro.Monitor.Sdk.PowerShell;
using System.Linq;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Monitor.Sdk.Cmdlets.Enums;

namespace Obrotro.Monitor.Sdk.Commands
{
    /// <summary>
    /// Command to remove alert conditions of a policy (policy uid specified).
    /// </summary>
    [Cmdlet(VerbsCommon.Remove, "MonitorNotificationPolicyConditions")]
    [OutputType(typeof(MonitorNotificationPolicy))]
    public class RemoveMonitorNotificationPolicyConditionsCommand : LoggingCmdletBase
    {
        #region Parameters

        /// <summary>
        /// Policy object from which the conditions have to be removed.
        /// </summary>
        [Parameter(ParameterSetName = "InputObjectSet", Mandatory = true, ValueFromPipeline = true)]
        public MonitorNotificationPolicy InputObject { get; set; }

        /// <summary>
        /// Policy uid from which the conditions have to be removed.
        /// </summary>
        [Parameter(ParameterSetName = "UidSet", Mandatory = true)]
        public long Uid { get; set; }

        /// <summary>
        /// Conditions to be removed from the policy.
        /// </summary>
        [Parameter(ParameterSetName = "InputObjectSet", Mandatory = true)]
        [Parameter(ParameterSetName = "UidSet", Mandatory = true)]
        public ConditionType[] Conditions { get; set; }

        #endregion

        /// <summary>
        /// Executes the cmdlet.
        /// </summary>
        protected override ReturnRecord Process()
        {
            var policyUid = InputObject != null ? InputObject.Uid : Uid;
            // A uid of 0 counts as not supplied and yields InvalidArgument before any proxy call.
            if (policyUid == default(long))
            {
                return ReturnRecord.CreateRecord(ReturnCode.InvalidArgument);
            }

            var retrievedGroup = GetMonitorNotificationRuleGroup(policyUid);
            if (retrievedGroup == null)
            {
                return ReturnRecord.CreateRecord(ReturnCode.MissingUid);
            }

            if (retrievedGroup.Name.Equals("Local Host Caching Alert", System.StringComparison.OrdinalIgnoreCase)
                || retrievedGroup.Name.Equals("Local Host Cache - Config Sync Failure", System.StringComparison.OrdinalIgnoreCase))
            {
                throw new System.ArgumentException($"Cannot modify alert policy with name \"{retrievedGroup.Name}\"");
            }

            // A policy with no rules has nothing to remove, which is reported as InvalidArgument
            // rather than success.
            if (retrievedGroup.NotificationRules == null || !retrievedGroup.NotificationRules.Any())
            {
                return ReturnRecord.CreateRecord(ReturnCode.InvalidArgument);
            }

            // Starts as Success so that a list of conditions with no matching rule still returns
            // success without any proxy call.
            var result = ReturnRecord.CreateRecord(ReturnCode.Success);
            foreach (var condition in Conditions)
            {
                // Only the first rule with the mapped template id is disabled; a condition with no
                // such rule is skipped silently.
                var ruleToRemove = retrievedGroup.NotificationRules.ToList().Find(x =>
                    x.NotificationTemplateId == EnumConverter.ConditionTypeMapping[condition]);
                if (ruleToRemove != null)
                {
                    ruleToRemove.Enabled = false;
                    result = Proxy.SetMonitorNotificationRule(out MonitorNotificationRule _, ruleToRemove);
                    if (!result.IsSuccess)
                    {
                        // Rules disabled for earlier conditions stay saved when a later save
                        // fails.
                        return result;
                    }
                }
            }

            return result;
        }

        #region Private Methods

        /// <summary>
        /// Queries rule groups by id (second argument) and returns the first group from a
        /// successful, non-empty result, or null, which Process reports as MissingUid.
        /// </summary>
        private MonitorNotificationRuleGroup GetMonitorNotificationRuleGroup(long ruleGroupId)
        {
            MonitorNotificationRuleGroup[] fetchedGroups = null;
            var result = Proxy.GetMonitorNotificationRuleGroup(out fetchedGroups, null, ruleGroupId, null, null, null);
            if (result.IsSuccess)
            {
                if (fetchedGroups.Any())
                {
                    if (fetchedGroups.ToList().Select(x => ((NotificationGroupState)System.Enum.Parse(typeof(NotificationGroupState), x.NotificationGroupState) != NotificationGroupState.Deleted)).Any())
                    {
                        return fetchedGroups.First();
                    }
                }
            }

            return null;
        }
        #endregion
    }
}
