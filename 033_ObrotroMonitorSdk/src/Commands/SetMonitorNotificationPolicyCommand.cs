/*
 * Updates a monitor notification policy (a rule group) through Proxy, either from a whole policy
 * object supplied as InputObject or from single parameters keyed by Uid. Process looks up the uid,
 * fetches the group and then takes one of two paths. The InputObject path rebuilds the group's
 * rules from its conditions, saves the group, fetches it again and then reconciles targets and
 * email actions rule by rule. The Uid path keeps every value that was not supplied, and turns
 * every rule on or off when the group's state changes. Groups named "Local Host Caching Alert" or
 * "Local Host Cache - Config Sync Failure" keep their name and description, and their rules are
 * only switched on or off.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Monitor.Sdk.Cmdlets.Enums;
namespace Obrotro.Monitor.Sdk.Commands
{
    [Cmdlet(VerbsCommon.Set, "MonitorNotificationPolicy", DefaultParameterSetName = "NoDefinitions")]
    [OutputType(new[] { typeof(PowerShell.MonitorNotificationPolicy) })]
    public class SetMonitorNotificationPolicyCommand : LoggingCmdletBase
    {
        /// <summary>
        /// Specify the value obtained from output of other cmdlet
        /// </summary>
        [Parameter(ParameterSetName = "InputObjectSet", Mandatory = true)]
        public PowerShell.MonitorNotificationPolicy InputObject { get; set; }

        [Parameter(ParameterSetName = "UidSet", Mandatory = true)]
        public long Uid { get; set; }

        [Parameter(ParameterSetName = "UidSet", Mandatory = false)]
        public string Name { get; set; }

        [Parameter(ParameterSetName = "UidSet", Mandatory = false)]
        public string Description { get; set; }

        [Parameter(ParameterSetName = "UidSet", Mandatory = false)]
        public string Webhook { get; set; }

        [Parameter(ParameterSetName = "UidSet", Mandatory = false)]
        public bool? IsSnmpEnabled { get; set; }

        [Parameter(ParameterSetName = "UidSet", Mandatory = false)]
        public bool? Enabled { get; set; }

        protected override ReturnRecord Process()
        {
            // A supplied InputObject's Uid takes priority over -Uid. For example, a piped policy
            // with Uid 42 searches 42, and without InputObject the -Uid value is used. If neither
            // is bound, Uid keeps its default of 0.
            var uidToSearch = InputObject?.Uid ?? Uid;
            // Zero counts as "no uid given", so the request is rejected before any lookup is made.
            if (uidToSearch == 0)
            {
                return ReturnRecord.CreateRecord(ReturnCode.InvalidParameter);
            }
            // Null here covers three cases: a failed lookup, an empty result, or a result in which
            // every entry is Deleted.
            var fetchedRuleGroup = GetMonitorNotificationRuleGroup(uidToSearch);
            if (fetchedRuleGroup == null)
            {
                return ReturnRecord.CreateRecord(ReturnCode.NotificationRuleGroupDoesNotExist);
            }
            // This is the default result. Both branches below overwrite it with the outcome of
            // their last Proxy call.
            var returnRecord = ReturnRecord.CreateRecord(ReturnCode.Success);

            if (ParameterSetName == "InputObjectSet" && InputObject != null)
            {
                // The state has to be set before the rules are built, because EnableOrDisableRules
                // and UpdateConditions read NotificationGroupState to decide each rule's Enabled
                // flag.
                fetchedRuleGroup.NotificationGroupState = InputObject.Enabled ? NotificationGroupState.Enabled.ToString() : NotificationGroupState.Disabled.ToString();
                var policyConditions = new List<MonitorNotificationRule>();
                // For the two named groups, the existing rules are only switched to the group
                // state and InputObject.Conditions is ignored.
                if (fetchedRuleGroup.Name.Equals("Local Host Caching Alert", StringComparison.OrdinalIgnoreCase) ||
                    fetchedRuleGroup.Name.Equals("Local Host Cache - Config Sync Failure", StringComparison.OrdinalIgnoreCase))
                {
                    policyConditions = EnableOrDisableRules(fetchedRuleGroup);
                }
                else
                {
                    policyConditions = UpdateConditions(fetchedRuleGroup);
                }
                if (!fetchedRuleGroup.Name.Equals("Local Host Caching Alert", StringComparison.OrdinalIgnoreCase) &&
                    !fetchedRuleGroup.Name.Equals("Local Host Cache - Config Sync Failure", StringComparison.OrdinalIgnoreCase))
                {
                    fetchedRuleGroup.Name = InputObject.Name;
                    fetchedRuleGroup.Description = InputObject.Description;
                }
                fetchedRuleGroup.Webhook = InputObject.Webhook;
                fetchedRuleGroup.IsSnmpEnabled = InputObject.IsSnmpEnabled;
                // Only rules whose individual save succeeded are in policyConditions, so a rule
                // whose save failed is left out of the array sent with the group.
                fetchedRuleGroup.NotificationRules = policyConditions.ToArray();
                // The returned group is discarded. The group is fetched again below so that target
                // and email updates work on the rules as stored.
                returnRecord = Proxy.SetMonitorNotificationRuleGroup(out _, new MonitorNotificationRuleGroup[] { fetchedRuleGroup });
                if (!returnRecord.IsSuccess)
                {
                    return returnRecord;
                }
                fetchedRuleGroup = GetMonitorNotificationRuleGroup(uidToSearch);
                if (fetchedRuleGroup == null)
                {
                    return ReturnRecord.CreateRecord(ReturnCode.NotificationRuleGroupDoesNotExist);
                }
                // If the group has no rules, target and email updates are skipped and the group
                // save result is returned.
                if (fetchedRuleGroup.NotificationRules != null && fetchedRuleGroup.NotificationRules.Any())
                {
                    // A failed target update stops the method before email addresses are touched.
                    returnRecord = UpdateTarget(fetchedRuleGroup);
                    if (!returnRecord.IsSuccess)
                    {
                        return returnRecord;
                    }
                    returnRecord = UpdateEmailAddresses(fetchedRuleGroup);
                }
            }
            else
            {
                // On this path the named groups reject -Name and -Description by throwing, not by
                // returning a ReturnRecord.
                if (fetchedRuleGroup.Name.Equals("Local Host Caching Alert", StringComparison.OrdinalIgnoreCase) ||
                    fetchedRuleGroup.Name.Equals("Local Host Cache - Config Sync Failure", StringComparison.OrdinalIgnoreCase))
                {
                    if (Name != null)
                    {
                        throw new ArgumentException("Cannot update name for notification policy \"Local Host Caching Alert\"");
                    }
                    if (Description != null)
                    {
                        throw new ArgumentException("Cannot update description for notification policy \"Local Host Caching Alert\"");
                    }
                }

                // Only null means "not supplied", so an empty string passed to -Name, -Description
                // or -Webhook does replace the stored value.
                fetchedRuleGroup.Name = Name ?? fetchedRuleGroup.Name;
                fetchedRuleGroup.Description = Description ?? fetchedRuleGroup.Description;
                fetchedRuleGroup.Webhook = Webhook ?? fetchedRuleGroup.Webhook;
                // As with the fields above, omitting -IsSnmpEnabled keeps the stored value.
                fetchedRuleGroup.IsSnmpEnabled = IsSnmpEnabled ?? fetchedRuleGroup.IsSnmpEnabled;
                if (Enabled != null)
                {
                    var enabledState = (Enabled == true) ? NotificationGroupState.Enabled.ToString() : NotificationGroupState.Disabled.ToString();
                    // Rules change only when the state really differs and the group has rules. For
                    // a group with no rules the state is left unchanged even if -Enabled differs.
                    // Example: a Disabled group with two rules and -Enabled $true gives state
                    // Enabled, and each rule is saved with Enabled true.
                    if (fetchedRuleGroup.NotificationGroupState != enabledState && 
                        fetchedRuleGroup.NotificationRules != null && fetchedRuleGroup.NotificationRules.Any())
                    {
                        fetchedRuleGroup.NotificationGroupState = enabledState;
                        foreach (var rule in fetchedRuleGroup.NotificationRules)
                        {
                            rule.Enabled = Enabled.Value;
                            var ruleResult = Proxy.SetMonitorNotificationRule(out _, rule);
                            if (!ruleResult.IsSuccess)
                            {
                                // A failed rule save returns at once, so rules saved earlier stay
                                // changed while the group itself is not saved.
                                return ruleResult;
                            }
                        }
                    }
                }
                // The group is saved once, after any rule changes, with the merged fields.
                returnRecord = Proxy.SetMonitorNotificationRuleGroup(out _, new MonitorNotificationRuleGroup[] { fetchedRuleGroup });
            }
            return returnRecord;
        }

        // Enum.Parse throws if an entry's state string is not a NotificationGroupState name. When
        // at least one entry is not Deleted, the first entry is returned.
        private MonitorNotificationRuleGroup GetMonitorNotificationRuleGroup(long ruleGroupId)
        {
            if (Proxy.GetMonitorNotificationRuleGroup(out var fetchedPolicy, id: ruleGroupId).IsSuccess &&
                fetchedPolicy.Any())
            {
                if (fetchedPolicy.ToList().Any(x =>
                        ((NotificationGroupState)Enum.Parse(typeof(NotificationGroupState), x.NotificationGroupState) != NotificationGroupState.Deleted)))
                {
                    return fetchedPolicy.First();
                }
            }
            return null;
        }

        // Sets every rule's Enabled to match the group state and saves each rule. Rules whose save
        // fails are left out of the returned list. NotificationRules must not be null here.
        private List<MonitorNotificationRule> EnableOrDisableRules(MonitorNotificationRuleGroup ruleGroup)
        {
            var setUpdatedRules = new List<MonitorNotificationRule>();
            var enableState = ruleGroup.NotificationGroupState == NotificationGroupState.Enabled.ToString();
            foreach (var rule in ruleGroup.NotificationRules)
            {
                rule.Enabled = enableState;
                if (Proxy.SetMonitorNotificationRule(out var updatedRule, rule).IsSuccess)
                {
                    setUpdatedRules.Add(updatedRule);
                }
            }

            return setUpdatedRules;
        }

        // Maps each requested condition to a rule, matched by the template id from
        // ConditionTypeMapping. A matching existing rule is reused with the new parameters.
        // Otherwise a new rule borrows the first existing rule's target and actions. Existing
        // rules with no matching condition are then disabled. Example: stored templates A and B
        // with conditions A and C results in A updated, C created and B disabled, and all three
        // are returned.
        private List<MonitorNotificationRule> UpdateConditions(MonitorNotificationRuleGroup ruleGroup)
        {
            var setUpdatedRules = new List<MonitorNotificationRule>();
            foreach (var conditionSpecified in InputObject.Conditions)
            {
                // This Enum.Parse is case-sensitive and throws on an unknown condition type, which
                // aborts the whole update.
                var conditionType = EnumConverter.ConditionTypeMapping[(ConditionType)Enum.Parse(typeof(ConditionType), conditionSpecified.ConditionType)];
                var newRule = PowerShell.MonitorNotificationPolicyCondition.Copy(conditionSpecified);
                MonitorNotificationRule existingRule = null;
                if (ruleGroup.NotificationRules != null && ruleGroup.NotificationRules.Any())
                {
                    existingRule = ruleGroup.NotificationRules.ToList().Find(x => x.NotificationTemplateId == conditionType);
                    if (existingRule != null)
                    {
                        // The existing rule object is kept so that its identity, target and
                        // actions carry over, and only its parameters come from the new condition.
                        existingRule.NotificationRuleParameters = newRule.NotificationRuleParameters;
                        newRule = existingRule;
                    }
                    else
                    {
                        var updatedRule = ruleGroup.NotificationRules.First();
                        newRule.NotificationRuleTarget = updatedRule.NotificationRuleTarget;
                        newRule.NotificationRuleActions = updatedRule.NotificationRuleActions;
                    }
                }
                // Every rule saved from a condition is named after its condition type string.
                newRule.RuleName = conditionSpecified.ConditionType;
                newRule.Enabled = ruleGroup.NotificationGroupState == NotificationGroupState.Enabled.ToString();
                if (Proxy.SetMonitorNotificationRule(out var updatedRule1, newRule).IsSuccess)
                {
                    setUpdatedRules.Add(updatedRule1);
                }
            }
            if (ruleGroup.NotificationRules != null && ruleGroup.NotificationRules.Any())
            {
                foreach (var rule in ruleGroup.NotificationRules)
                {
                    // The same mapping as in the first loop finds rules that no condition asks for
                    // any more. Each such rule is disabled and still returned, so it stays in the
                    // group.
                    if (InputObject.Conditions.ToList().Find(x => EnumConverter.ConditionTypeMapping[(ConditionType)Enum.Parse(typeof(ConditionType), x.ConditionType)] == rule.NotificationTemplateId) == null)
                    {
                        rule.Enabled = false;
                        if (Proxy.SetMonitorNotificationRule(out var updatedRule1, rule).IsSuccess)
                        {
                            setUpdatedRules.Add(updatedRule1);
                        }
                    }
                }
            }
            return setUpdatedRules;
        }

        // Reconciles the target values of every rule with InputObject.TargetIds, using the first
        // rule as the reference. The two named groups are skipped. An empty or null TargetIds
        // clears the values on every rule, but only when the first rule has a target, and those
        // save results are ignored.
        private ReturnRecord UpdateTarget(MonitorNotificationRuleGroup ruleGroup)
        {
            if (ruleGroup.Name.Equals("Local Host Caching Alert", StringComparison.OrdinalIgnoreCase) ||
                ruleGroup.Name.Equals("Local Host Cache - Config Sync Failure", StringComparison.OrdinalIgnoreCase))
            {
                return ReturnRecord.CreateRecord(ReturnCode.Success);
            }
            if (InputObject.TargetIds == null || !InputObject.TargetIds.Any())
            {
                if (ruleGroup.NotificationRules.First().NotificationRuleTarget != null)
                {
                    foreach (var rule in ruleGroup.NotificationRules)
                    {
                        rule.NotificationRuleTarget.NotificationRuleTargetValues = Array.Empty<MonitorNotificationRuleTargetValue>();
                        Proxy.SetMonitorNotificationRule(out _, rule);
                    }
                }
            }
            else
            {
                MonitorNotificationRuleTargetValue[] targetValues = null;
                var firstRule = ruleGroup.NotificationRules.First();
                if (firstRule.NotificationRuleTarget == null)
                {
                    // A first rule with no target has no kind to inherit, so an unspecified kind
                    // (matched without regard to case) is rejected.
                    if ((TargetKind)Enum.Parse(typeof(TargetKind), InputObject.TargetKind, true) == TargetKind.NOT_SPECIFIED)
                    {
                        return ReturnRecord.CreateRecord(ReturnCode.InvalidParameter);
                    }
                    targetValues = InputObject.TargetIds.Select(targetId => new MonitorNotificationRuleTargetValue { Value = targetId }).ToArray();
                }
                else
                {
                    var existingTargetValues = firstRule.NotificationRuleTarget.NotificationRuleTargetValues.Select(targetValue => targetValue.Value);
                    // Computes only the additions. Example: stored values [1,2] and TargetIds
                    // [2,3] give targetValues [3].
                    targetValues = InputObject.TargetIds.Where(t => !existingTargetValues.Contains(t)).Select(newTargetValue => new MonitorNotificationRuleTargetValue { Value = newTargetValue }).ToArray();
                }

                foreach (var rule in ruleGroup.NotificationRules)
                {
                    if (rule.NotificationRuleTarget == null)
                    {
                        // A rule that has no target gets a new one, named after Scope, with the
                        // mapped kind and the computed values.
                        rule.NotificationRuleTarget = new MonitorNotificationRuleTarget
                        {
                            Name = InputObject.Scope,
                            NotificationRuleTargetType = EnumConverter.TargetKindMapping.ConvertToSdkValue(InputObject.TargetKind).ToString(),
                            NotificationRuleTargetValues = targetValues
                        };
                    }
                    else
                    {
                        var setValues = rule.NotificationRuleTarget.NotificationRuleTargetValues.ToList();
                        // Values that are no longer requested are dropped before the additions are
                        // appended. Continuing the example, [1,2] is filtered to [2], then [3] is
                        // appended, giving [2,3].
                        setValues = setValues.Where(existingTargetValue => InputObject.TargetIds.Contains(existingTargetValue.Value)).ToList();
                        setValues.AddRange(targetValues);
                        rule.NotificationRuleTarget.NotificationRuleTargetValues = setValues.ToArray();
                    }
                    var ruleUpdateResult = Proxy.SetMonitorNotificationRule(out _, rule);
                    if (!ruleUpdateResult.IsSuccess)
                    {
                        return ruleUpdateResult;
                    }
                }
            }
            return ReturnRecord.CreateRecord(ReturnCode.Success);
        }

        // Decides from the first rule whether an email action exists. Supplied addresses either
        // create a new email action shared by all rules or replace the address list of the
        // existing one. No addresses removes the email action from every rule. The result of the
        // last Proxy call is returned.
        private ReturnRecord UpdateEmailAddresses(MonitorNotificationRuleGroup ruleGroup)
        {
            var rule = ruleGroup.NotificationRules.First();
            var returnRecord = ReturnRecord.CreateRecord(ReturnCode.Success);

            if (InputObject.EmailAddresses != null && InputObject.EmailAddresses.Any())
            {
                if (rule.NotificationRuleActions == null || !rule.NotificationRuleActions.Any())
                {
                    // A new email action needs the server's email configuration, and the first
                    // configuration is used. If this lookup fails,
                    // NotificationRuleGroupDoesNotExist is returned.
                    returnRecord = Proxy.GetMonitorNotificationEmailServerConfiguration(out var configuration);
                    if (!returnRecord.IsSuccess)
                    {
                        return ReturnRecord.CreateRecord(ReturnCode.NotificationRuleGroupDoesNotExist);
                    }

                    var emailSetting = new MonitorNotificationActionEmail
                    {
                        EmailAddressList = InputObject.EmailAddresses,
                        Configuration = configuration.FirstOrDefault(),
                        CultureName = InputObject.EmailCultureName,
                        RuleAction = new MonitorNotificationRuleAction
                        {
                            NotificationActionType = NotificationRuleActionType.Email.ToString()
                        }
                    };
                    // The saved setting is used below because its RuleAction comes from the
                    // server's reply, not from the object that was sent.
                    returnRecord = Proxy.SetMonitorNotificationActionEmail(out var updatedEmailSetting, emailSetting);
                    if (returnRecord.IsSuccess)
                    {
                        foreach (var ruleT in ruleGroup.NotificationRules)
                        {
                            // Every rule's actions are replaced by just the new email action, and
                            // returnRecord ends as the last rule's save result.
                            ruleT.NotificationRuleActions = new List<MonitorNotificationRuleAction> { updatedEmailSetting.RuleAction }.ToArray();
                            returnRecord = Proxy.SetMonitorNotificationRule(out var _, ruleT);
                        }
                    }
                }
                else
                {
                    returnRecord = Proxy.GetMonitorNotificationActionEmail(out var emailSettings);
                    if (!returnRecord.IsSuccess)
                    {
                        return returnRecord;
                    }
                    if (emailSettings != null && emailSettings.Any())
                    {
                        // The first email-type action id on the first rule selects which stored
                        // email setting to edit. If none matches, nothing is changed and the
                        // successful fetch result is returned.
                        var ruleActionId = rule.NotificationRuleActions.Where(ruleAction => ruleAction.NotificationActionType == NotificationRuleActionType.Email.ToString()).Select(ruleAction => ruleAction.Id).FirstOrDefault();
                        var action = emailSettings.FirstOrDefault(x => x.RuleAction.Id == ruleActionId);
                        if (action != null)
                        {
                            var emailAddressList = action.EmailAddressList != null ? action.EmailAddressList.ToList() : new List<string>();
                            var newAddresses = InputObject.EmailAddresses.Where(emailAddress => !emailAddressList.Contains(emailAddress)).ToList();
                            emailAddressList.AddRange(newAddresses);
                            // Appending and then filtering leaves exactly the requested addresses,
                            // with the ones already stored kept in front. Example: stored [a,b]
                            // and requested [b,c] give [a,b,c], which is filtered to [b,c].
                            emailAddressList = emailAddressList.FindAll(x => InputObject.EmailAddresses.Contains(x));
                            action.EmailAddressList = emailAddressList.ToArray();
                            returnRecord = Proxy.SetMonitorNotificationActionEmail(out _, action);
                        }
                    }
                }
            }
            else if (rule.NotificationRuleActions != null && rule.NotificationRuleActions.Any())
            {
                foreach (var ruleT in ruleGroup.NotificationRules)
                {
                    // Each rule's actions must not be null here. Only the first email action is
                    // removed, and the rule is saved whether or not one was found.
                    var ruleActions = ruleT.NotificationRuleActions.ToList();
                    var emailAction = ruleActions.Find(x => x.NotificationActionType == NotificationRuleActionType.Email.ToString());
                    if (emailAction != null)
                    {
                        ruleActions.Remove(emailAction);
                        ruleT.NotificationRuleActions = ruleActions.ToArray();
                    }
                    returnRecord = Proxy.SetMonitorNotificationRule(out _, ruleT);
                }
            }
            return returnRecord;
        }
    }
}
