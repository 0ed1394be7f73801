using System;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Monitor.Sdk.Utilities;

namespace Obrotro.Monitor.Sdk.Commands
{
    /// <summary>
    ///     Removes targets from a monitor notification policy.
    /// </summary>
    [Cmdlet(VerbsCommon.Remove, "MonitorNotificationPolicyTargets")]
    [OutputType(typeof(Sdk.PowerShell.MonitorNotificationPolicy))]
    public class RemoveMonitorNotificationPolicyTargetsCommand : LoggingCmdletBase
    {
        /// <summary>
        ///     Gets or sets the monitor notification policy object.
        /// </summary>
        [Parameter(ParameterSetName = "InputObjectSet", Mandatory = true, ValueFromPipeline = true)]
        public Sdk.PowerShell.MonitorNotificationPolicy InputObject { get; set; }

        /// <summary>
        ///     Gets or sets the uid of the Monitor Notification Policy
        /// </summary>
        [Parameter(ParameterSetName = "UidSet", Mandatory = true)]
        public long Uid { get; set; }

        /// <summary>
        ///     Gets or sets the target IDs
        /// </summary>
        [Parameter(ParameterSetName = "UidSet", Mandatory = true)]
        [Parameter(ParameterSetName = "InputObjectSet", Mandatory = true)]
        public string[] TargetIds { get; set; }

        /// <summary>
        ///     The Process method of the RemoveMonitorNotificationPolicyTargetsCommand.
        /// </summary>
        /// <returns>ReturnCode value.</returns>
        protected override ReturnRecord Process()
        {
            // A piped InputObject takes precedence over Uid, so the two parameter sets share one
            // path from here on. A uid of zero is rejected before any service call is made.
            var uid = InputObject != null ? InputObject.Uid : Uid;
            if (uid == 0)
            {
                return ReturnRecord.CreateRecord(ReturnCode.InvalidParameter);
            }

            // Get the Notification Policy
            var notificationRuleGroup = GetMonitorNotificationRuleGroup(uid);
            // A null result covers a failed lookup, an empty result and a group whose state filter
            // did not pass, so all three report ObjectNotFound.
            if (notificationRuleGroup == null)
            {
                return ReturnRecord.CreateRecord(ReturnCode.ObjectNotFound);
            }

            // These two built-in policies are protected, and the names are compared
            // case-insensitively. Throwing here, rather than returning a code, stops the cmdlet
            // before any rule is changed.
            if (notificationRuleGroup.Name.Equals("Local Host Caching Alert", StringComparison.OrdinalIgnoreCase) ||
                notificationRuleGroup.Name.Equals("Local Host Cache - Config Sync Failure", StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException($"Cannot modify alert policy with name \"{notificationRuleGroup.Name}\"");
            }

            // A group with no rules has nothing to remove from, so the request is treated as an
            // invalid parameter rather than a success.
            if (notificationRuleGroup.NotificationRules == null || !notificationRuleGroup.NotificationRules.Any())
            {
                // There are no rules defined, so there are no targets to remove
                return ReturnRecord.CreateRecord(ReturnCode.InvalidParameter);
            }

            // The result stays Success when no rule needed saving, for example when none of the
            // given TargetIds were present.
            var returnCode = ReturnRecord.CreateRecord(ReturnCode.Success);

            // Check to see if this notification rule group contains target
            var firstRule = notificationRuleGroup.NotificationRules.First();
            // Only the first rule decides whether any rules are processed; if it has no target
            // values, nothing is changed and Success is returned.
            if (firstRule.NotificationRuleTarget != null &&
                firstRule.NotificationRuleTarget.NotificationRuleTargetValues.Any())
            {
                foreach (var notificationRule in notificationRuleGroup.NotificationRules)
                {
                    // Copy the NotificationRuleTargetValues into a List
                    var notificationRuleTargets = notificationRule.NotificationRuleTarget.NotificationRuleTargetValues.ToList();
                    var originalCount = notificationRuleTargets.Count;

                    // Find the target to remove and delete it from the List
                    foreach (var targetId in TargetIds)
                    {
                        // Values are matched exactly and case-sensitively, and only the first
                        // match is removed per id. A duplicate id in TargetIds removes a second
                        // matching entry, if there is one.
                        var target = notificationRuleTargets.Find(x => x.Value == targetId);
                        if (target != null)
                        {
                            notificationRuleTargets.Remove(target);
                        }
                    }

                    // If the list was modified, set the list back on the rule object and save it
                    if (originalCount != notificationRuleTargets.Count)
                    {
                        // The edited list replaces the rule's array before saving, so the saved
                        // rule carries exactly the remaining targets.
                        notificationRule.NotificationRuleTarget.NotificationRuleTargetValues = notificationRuleTargets.ToArray();
                        MonitorNotificationRule monitorNotificationRule;
                        returnCode = Proxy.SetMonitorNotificationRule(out monitorNotificationRule, notificationRule);

                        // Stop at the first failed save. Rules already saved stay changed, and the
                        // failing code is returned.
                        if (!returnCode.IsSuccess)
                            break;
                    }
                }
            }

            return returnCode;
        }


        /// <summary>
        /// Get the Monitor Notification Rule Group specified by ruleGroupId.
        /// </summary>
        /// <param name="ruleGroupId">Monitor Notification Rule Group Id.</param>
        /// <returns>Monitor Notification Rule Group</returns>
        private MonitorNotificationRuleGroup GetMonitorNotificationRuleGroup(long ruleGroupId)
        {
            MonitorNotificationRuleGroup[] ruleGroups;
            var returnCode = Proxy.GetMonitorNotificationRuleGroup(out ruleGroups, null, ruleGroupId);
            // The group is only returned when the call succeeded and produced at least one group;
            // every other case yields null.
            if (returnCode.IsSuccess && ruleGroups != null && ruleGroups.Any())
            {
                if (ruleGroups.ToList().Select(x => (NotificationGroupState) Enum.Parse(typeof(NotificationGroupState), x.NotificationGroupState) != NotificationGroupState.Deleted).Any())
                {
                    // The lookup is by a single id, so the first element is taken as the group.
                    return ruleGroups.First();
                }
            }

            return null;
        }
    }
}
