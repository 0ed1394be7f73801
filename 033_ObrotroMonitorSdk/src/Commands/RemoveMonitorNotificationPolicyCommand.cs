/*
 * Soft-deletes notification policies. It takes uids from either the Uid parameter or the piped
 * policy objects and fetches the matching rule groups. It then disables and saves each group's
 * rules one by one, and sends every group not already deleted back in a single
 * SetMonitorNotificationRuleGroup call with its state set to Deleted. The two built-in Local Host
 * Cache policy names abort the whole run with an exception. The returned record is the last proxy
 * result obtained.
 */
using Obrotro.Monitor.Sdk.PowerShell;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.Monitor.Sdk.Commands
{
    /// <summary>
    /// Command to delete a policy.
    /// </summary>
    [Cmdlet(VerbsCommon.Remove, "MonitorNotificationPolicy")]
    [OutputType(typeof(MonitorNotificationPolicy))]
    public class RemoveMonitorNotificationPolicyCommand : LoggingCmdletBase
    {
        #region Parameters

        /// <summary>
        /// Obtains the policies to be deleted passed as input object.
        /// </summary>
        [Parameter(ParameterSetName = "ruleGroupIdSet", ValueFromPipeline = true)]
        public MonitorNotificationPolicy[] InputObject { get; set; }

        /// <summary>
        /// Obtains the uids of policies that are to be deleted.
        /// </summary>
        [Parameter(ParameterSetName = "uidSet")]
        public long[] Uid { get; set; }

        #endregion

        /// <summary>
        /// Executes the cmdlet.
        /// </summary>
        protected override ReturnRecord Process()
        {
            // Uid wins when both are set; if neither is set, uids stays null and is passed to the
            // query as the uid filter as is.
            long[] uids = null;
            if (Uid != null)
            {
                uids = Uid;
            }
            else if (InputObject != null)
            {
                uids = InputObject.Select(policy => policy.Uid).ToArray();
            }

            var result = Proxy.GetMonitorNotificationRuleGroup(out MonitorNotificationRuleGroup[] ruleGroups, null, null, uids, null, null);
            if (result.IsSuccess)
            {
                List<MonitorNotificationRuleGroup> deletedRuleGroups = new List<MonitorNotificationRuleGroup>();
                foreach (var ruleGroup in ruleGroups)
                {
                    // Throwing here leaves in place any rule updates already saved for earlier
                    // groups, while no group from this run is marked Deleted.
                    if (ruleGroup.Name.Equals("Local Host Caching Alert", StringComparison.OrdinalIgnoreCase)
                        || ruleGroup.Name.Equals("Local Host Cache - Config Sync Failure", StringComparison.OrdinalIgnoreCase))
                    {
                        throw new ArgumentException($"Unable to delete policy with id {ruleGroup.Id} and name \"{ruleGroup.Name}\"");
                    }

                    // Groups already in the Deleted state are skipped, so they are neither
                    // re-saved nor counted. Example: uids {5, 7} where group 7 is already Deleted
                    // sends only group 5 in the final save.
                    if (!ruleGroup.NotificationGroupState.Equals(NotificationGroupState.Deleted.ToString()))
                    {
                        // Mark rules for deletion
                        if (ruleGroup.NotificationRules != null)
                        {
                            var rulesToBeDeleted = ruleGroup.NotificationRules.ToList();
                            IList<MonitorNotificationRule> remainingRules = new List<MonitorNotificationRule>();
                            foreach (var rule in rulesToBeDeleted)
                            {
                                rule.Enabled = false;
                                result = Proxy.SetMonitorNotificationRule(out MonitorNotificationRule updatedRule, rule);
                                // Only rules the proxy confirms are collected. result is
                                // overwritten for each rule, so only the last rule's outcome
                                // survives into the return value unless the group save below
                                // replaces it.
                                if (result.IsSuccess && updatedRule != null)
                                {
                                    remainingRules.Add(updatedRule);
                                }
                            }

                            // If no rule update returned an object, the group keeps its original
                            // rule array.
                            if (remainingRules.Any())
                            {
                                ruleGroup.NotificationRules = remainingRules.ToArray();
                            }
                        }

                        // Mark the policy for deletion
                        ruleGroup.NotificationGroupState = NotificationGroupState.Deleted.ToString("G");
                        deletedRuleGroups.Add(ruleGroup);
                    }
                }

                if (deletedRuleGroups.Any())
                {
                    result = Proxy.SetMonitorNotificationRuleGroup(out MonitorNotificationRuleGroup[] deletedGroups, deletedRuleGroups.ToArray());
                }
            }

            return result;
        }
    }
}
