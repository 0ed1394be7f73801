/*
 * Removes the given addresses from the email action of one notification policy. After resolving
 * the uid and looking up the group, it takes the group's first rule and finds that rule's first
 * email-type action id. It locates the matching entry among all email actions fetched from the
 * proxy, drops the addresses from its list and saves the whole updated action back. Each step that
 * finds nothing ends with the last result, which is Success when no proxy call failed.
 */
using Obrotro.Monitor.Sdk.PowerShell;
using System;
using System.Linq;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.Monitor.Sdk.Commands
{
    /// <summary>
    /// Command to remove email addresses from list of addresses of a policy (policy uid is specified).
    /// </summary>
    [Cmdlet(VerbsCommon.Remove, "MonitorNotificationPolicyEmailAddresses")]
    [OutputType(typeof(MonitorNotificationPolicy))]
    public class RemoveMonitorNotificationPolicyEmailAddressesCommand : LoggingCmdletBase
    {
        #region Parameters

        /// <summary>
        /// Policy object from which the email addresses have to be removed.
        /// </summary>
        [Parameter(ParameterSetName = "InputObjectSet", Mandatory = true, ValueFromPipeline = true)]
        public MonitorNotificationPolicy InputObject { get; set; }

        /// <summary>
        /// Policy uid from which the email addresses have to be removed.
        /// </summary>
        [Parameter(ParameterSetName = "UidSet", Mandatory = true)]
        public long Uid { get; set; }

        /// <summary>
        /// Email addresses to be removed.
        /// </summary>
        [Parameter(ParameterSetName = "InputObjectSet", Mandatory = true)]
        [Parameter(ParameterSetName = "UidSet", Mandatory = true)]
        public string[] EmailAddresses { get; set; }

        #endregion

        /// <summary>
        /// Executes the cmdlet.
        /// </summary>
        protected override ReturnRecord Process()
        {
            var policyUid = InputObject != null ? InputObject.Uid : Uid;
            // A uid of 0 is treated as missing and returns InvalidArgument without calling the
            // proxy.
            if (policyUid == default(long))
            {
                return ReturnRecord.CreateRecord(ReturnCode.InvalidArgument);
            }

            var retrievedGroup = GetMonitorNotificationRuleGroup(policyUid);
            if (retrievedGroup == null)
            {
                return ReturnRecord.CreateRecord(ReturnCode.MissingUid);
            }

            if (retrievedGroup.NotificationRules == null || !retrievedGroup.NotificationRules.Any())
            {
                return ReturnRecord.CreateRecord(ReturnCode.InvalidArgument);
            }

            var result = ReturnRecord.CreateRecord(ReturnCode.Success);
            // Only the first rule is inspected; email actions on other rules of the group are not
            // touched.
            var emailRule = retrievedGroup.NotificationRules.First();
            if (emailRule.NotificationRuleActions != null && emailRule.NotificationRuleActions.Any())
            {
                // All email actions are fetched unfiltered, then narrowed in memory by rule action
                // id.
                result = Proxy.GetMonitorNotificationActionEmail(out MonitorNotificationActionEmail[] emailActions);
                if (!result.IsSuccess)
                {
                    return result;
                }

                if (emailActions != null && emailActions.Any())
                {
                    // If the rule has no email-type action, FirstOrDefault gives the default id,
                    // and the lookup below then matches only an email action whose rule action
                    // carries that id.
                    var ruleActionId = emailRule.NotificationRuleActions.Where(ruleAction => ruleAction.NotificationActionType == NotificationRuleActionType.Email.ToString()).Select(ruleAction => ruleAction.Id).FirstOrDefault();

                    var actionDetail = emailActions.FirstOrDefault(x => x.RuleAction.Id == ruleActionId);
                    if (actionDetail != null)
                    {
                        var existingEmailAddresses = actionDetail.EmailAddressList.ToList();
                        foreach (var emailAddress in EmailAddresses)
                        {
                            // List.Remove drops just the first exact, case-sensitive match per
                            // call, and addresses not in the list are ignored. Example: [a@x, b@x,
                            // a@x] minus a@x leaves [b@x, a@x].
                            existingEmailAddresses.Remove(emailAddress);
                        }

                        actionDetail.EmailAddressList = existingEmailAddresses.ToArray();
                        // The full remaining list is sent, so the saved action ends up with
                        // exactly these addresses, even when none were removed.
                        result = Proxy.SetMonitorNotificationActionEmail(out MonitorNotificationActionEmail _, actionDetail);
                    }
                }
            }

            return result;
        }

        #region Private Methods

        /// <summary>
        /// Queries rule groups by id and returns the first group of a successful, non-empty result,
        /// else null, which Process reports as MissingUid.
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
