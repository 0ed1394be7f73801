using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Monitor.Sdk.Commands;
using Obrotro.Monitor.Sdk.PowerShell;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Management.Automation;
using System.Text.RegularExpressions;

namespace Obrotro.Monitor.Sdk.Commands
{
    /// <summary>
    /// Adds email recipients to every rule of one notification policy, creating a shared email
    /// action when the policy's first rule has no email action, otherwise appending to the
    /// existing one.
    /// </summary>
    [Cmdlet(VerbsCommon.Add, "MonitorNotificationPolicyEmailAddresses", DefaultParameterSetName = "NoDefinitions")]
    [OutputType(typeof(MonitorNotificationPolicy))]
    public class AddMonitorNotificationPolicyEmailAddressesCommand : LoggingCmdletBase
    {
        [Parameter(Mandatory = true, ValueFromPipeline = true, ParameterSetName = "InputObjectSet")]
        public MonitorNotificationPolicy InputObject { get; set; }

        [Parameter(Mandatory = true, ParameterSetName = "UidSet")]
        public long Uid { get; set; }

        /// <summary>
        /// Valid E-mail address of the intended recipient e.g. user@company.example.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "UidSet")]
        [Parameter(Mandatory = true, ParameterSetName = "InputObjectSet")]
        public string[] EmailAddresses { get; set; }

        /// <summary>
        /// Culture name of the language in which to report the notification e.g. es-ES.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "UidSet")]
        [Parameter(Mandatory = true, ParameterSetName = "InputObjectSet")]
        public string EmailCultureName { get; set; }

        protected override ReturnRecord Process()
        {
            // A piped policy wins over Uid; a Uid of zero is rejected before any service call.
            long ruleGroupId = this.InputObject != null ? this.InputObject.Uid : this.Uid;

            if (ruleGroupId == 0)
            {
                return ReturnRecord.CreateRecord(ReturnCode.InvalidArguments);
            }

            // Throws ArgumentException on the first bad address or unknown culture, so nothing is
            // changed unless every argument passes.
            this.ValidateArguments();

            MonitorNotificationRuleGroup policy = this.GetMonitorNotificationRuleGroup(ruleGroupId);

            if (policy == null)
            {
                return ReturnRecord.CreateRecord(ReturnCode.HttpNotFound);
            }

            // A policy with no rules has nowhere to attach an email action.
            if (policy.NotificationRules == null || !policy.NotificationRules.Any())
            {
                return ReturnRecord.CreateRecord(ReturnCode.InvalidArguments);
            }

            ReturnRecord returnRecord = ReturnRecord.CreateRecord(ReturnCode.Success);

            // All rules should have the same rule action (this assumption does not hold true for the Min. Infrastructure Use Case notification)
            // Retrieve first rule action from first rule in rule group
            MonitorNotificationRule firstRule = policy.NotificationRules.First();
            // Add email action to policy if it does not have one already
            if (firstRule.NotificationRuleActions == null || !firstRule.NotificationRuleActions.Any(ruleAction => ruleAction.NotificationActionType == NotificationRuleActionType.Email.ToString()))
            {
                // Retrieve first existing email action to create new email action
                MonitorNotificationEmailServerConfiguration[] emailConfigs;
                // Only the first returned server configuration is used; an empty array gives a
                // null Configuration.
                returnRecord = this.Proxy.GetMonitorNotificationEmailServerConfiguration(out emailConfigs);
                if (!returnRecord.IsSuccess)
                {
                    return ReturnRecord.CreateRecord(ReturnCode.HttpNotFound);
                }
                MonitorNotificationActionEmail newEmailAction = new MonitorNotificationActionEmail
                {
                    EmailAddressList = this.EmailAddresses,
                    Configuration = emailConfigs.FirstOrDefault(),
                    CultureName = this.EmailCultureName,
                    RuleAction = new MonitorNotificationRuleAction { NotificationActionType = NotificationRuleActionType.Email.ToString() }
                };
                MonitorNotificationActionEmail newEmailActionResult;
                returnRecord = this.Proxy.SetMonitorNotificationActionEmail(out newEmailActionResult, newEmailAction);
                // If new Email Action creation fails, do not update rules in policy
                if (returnRecord.IsSuccess)
                {
                    // Add this email action to all rules in the policy
                    foreach (MonitorNotificationRule rule in policy.NotificationRules)
                    {
                        // Appends to the rule's actions, which hold no email action yet.
                        rule.NotificationRuleActions = (rule.NotificationRuleActions ?? new MonitorNotificationRuleAction[0]).Append(newEmailActionResult.RuleAction).ToArray();
                        // Only the result of the last rule update is returned; earlier failures
                        // are overwritten.
                        MonitorNotificationRule result;
                        // Updating rule with new action Id will update rule action and update association with all other rules using this action
                        returnRecord = this.Proxy.SetMonitorNotificationRule(out result, rule);
                    }
                }
            }
            // Retrieve existing email action and append to their list of Email Addresses.
            else
            {
                MonitorNotificationActionEmail[] emailActions;
                returnRecord = this.Proxy.GetMonitorNotificationActionEmail(out emailActions);
                if (!returnRecord.IsSuccess)
                {
                    return returnRecord;
                }
                if (emailActions != null && emailActions.Any())
                {
                    // The first rule has an email action here; the one it names is modified.
                    long ruleActionId = firstRule.NotificationRuleActions.Where(ruleAction => ruleAction.NotificationActionType == NotificationRuleActionType.Email.ToString()).Select(ruleAction => ruleAction.Id).FirstOrDefault();
                    MonitorNotificationActionEmail emailActionToModify = emailActions.FirstOrDefault(x => x.RuleAction.Id == ruleActionId);
                    if (emailActionToModify != null)
                    {
                        // Addresses already on the list are not added again.
                        var modifiedEmailList = emailActionToModify.EmailAddressList != null ? emailActionToModify.EmailAddressList.ToList() : new List<string>();
                        modifiedEmailList.AddRange(this.EmailAddresses.Where(emailAddress => !modifiedEmailList.Contains(emailAddress)).ToList());
                        emailActionToModify.EmailAddressList = modifiedEmailList.ToArray();
                        MonitorNotificationActionEmail modifiedEmailActionResult;
                        returnRecord = this.Proxy.SetMonitorNotificationActionEmail(out modifiedEmailActionResult, emailActionToModify);
                    }
                }
            }
            return returnRecord;
        }

        private void ValidateArguments()
        {
            foreach (var email in this.EmailAddresses)
            {
                const string pattern = "^(?(\")(\".+?(?<!\\\\)\"@)|(([0-9a-z]((\\.(?!\\.))|[-!#\\$%&'\\*\\+/=\\?\\^`\\{\\}\\|~\\w])*)(?<=[0-9a-z])@))(?(\\[)(\\[(\\d{1,3}\\.){3}\\d{1,3}\\])|(([0-9a-z][-\\w]*[0-9a-z]*\\.)+[a-z0-9][\\-a-z0-9]{0,22}[a-z0-9]))$";
                if (!Regex.IsMatch(email, pattern, RegexOptions.IgnoreCase))
                {
                    throw new ArgumentException("Invalid format for Email Address");
                }
            }

            try
            {
                // Only predefined cultures are found. Any exception from the culture lookup, such as
                // an unknown name, becomes a single ArgumentException.
                CultureInfo.GetCultureInfo(this.EmailCultureName, true);
            }
            catch
            {
                throw new ArgumentException("Invalid Format for Email Culture Name");
            }
        }

        /// <summary>
        /// Returns the first result, but only when at least one result is not in the Deleted state;
        /// Enum.Parse throws if a state string does not match NotificationGroupState.
        /// </summary>
        private MonitorNotificationRuleGroup GetMonitorNotificationRuleGroup(long ruleGroupId)
        {
            MonitorNotificationRuleGroup[] results;
            bool success = this.Proxy.GetMonitorNotificationRuleGroup(out results, null, ruleGroupId).IsSuccess;
            if (success && results.Any())
            {
                // Return rule group with specified id only if it is not flagged as deleted
                if (results.ToList().Any(x => (NotificationGroupState)Enum.Parse(typeof(NotificationGroupState), x.NotificationGroupState) != NotificationGroupState.Deleted))
                {
                    return results.First();
                }
            }
            return null;
        }
    }
}
