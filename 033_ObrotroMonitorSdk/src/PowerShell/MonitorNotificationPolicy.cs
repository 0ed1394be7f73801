/*
 * Builds PowerShell notification policies from service rule groups and their email actions.
 * CreateOutputObject skips deleted groups and makes one policy for each remaining group. Identity
 * fields come from the group, target and email settings come from its first enabled rule, and one
 * condition is made for each enabled rule. TargetKind wraps a private enum so that it serializes
 * as text.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Linq;

namespace Obrotro.Monitor.Sdk.PowerShell
{
    [DataContract]
    public class MonitorNotificationPolicy
    {
        /// <summary>
        /// Only Webhook is set to empty here. Name, Description, Scope and the arrays stay null
        /// until they are assigned.
        /// </summary>
        public MonitorNotificationPolicy()
        {
            Webhook = string.Empty;
        }

        /// <summary>
        /// This constructor sets Uid and empties the three strings, but leaves Scope, TargetIds,
        /// Conditions and the email fields null.
        /// </summary>
        public MonitorNotificationPolicy(long uid)
        {
            Uid = uid;
            Name = string.Empty;
            Description = string.Empty;
            Webhook = string.Empty;
        }

        #region BasePolicyObject
        [DataMember] public long Uid { get; set; }
        [DataMember] public String Name { get; set; }
        [DataMember] public String Description { get; set; }
        [DataMember(IsRequired = false)] public String Webhook { get; set; }
        [DataMember(IsRequired = false)] public bool? IsSnmpEnabled { get; set; }
        #endregion BasePolicyObject
        [DataMember] public bool Enabled { get; set; }
        [DataMember] public String Scope { get; set; }
        private Cmdlets.Enums.TargetKind targetKind { get; set; }
        [DataMember(Name = "TargetKind")]
        public string TargetKind { get => this.targetKind.ToString(); set => this.targetKind = (Cmdlets.Enums.TargetKind)Enum.Parse(typeof(Cmdlets.Enums.TargetKind), value, ignoreCase: true); }
        [DataMember] public String[] TargetIds { get; set; }
        [DataMember] public MonitorNotificationPolicyCondition[] Conditions { get; set; }
        [DataMember] public String[] EmailAddresses { get; set; }
        [DataMember] public String EmailCultureName { get; set; }

        public static IList<MonitorNotificationPolicy> CreateOutputObject(IEnumerable<MonitorNotificationRuleGroup> ruleGroups, IList<MonitorNotificationActionEmail> actionEmails)
        {
            var retVal = new List<MonitorNotificationPolicy>();
            foreach (var ruleGroup in ruleGroups)
            {
                // This parse is case-sensitive. An unknown state string throws and aborts the
                // whole list.
                var state = (NotificationGroupState)Enum.Parse(typeof(NotificationGroupState), ruleGroup.NotificationGroupState);
                // Only Deleted groups are dropped. Any other state produces a policy, and Enabled
                // is true only for the Enabled state, so a Disabled group gives Enabled false.
                if (state != NotificationGroupState.Deleted)
                {
                    var notificationPolicy = new MonitorNotificationPolicy()
                    {
                        Uid = ruleGroup.Id,
                        Name = ruleGroup.Name,
                        Description = ruleGroup.Description,
                        Webhook = ruleGroup.Webhook,
                        IsSnmpEnabled = ruleGroup.IsSnmpEnabled,
                        Enabled = state == NotificationGroupState.Enabled
                    };

                    // When the group has no rules, or none of them is enabled, Scope, TargetIds,
                    // Conditions and the email fields stay null.
                    if (ruleGroup.NotificationRules != null)
                    {
                        // Disabled rules are removed before the first rule is chosen, so target
                        // and email settings come from the first enabled rule.
                        var notificationRules = ruleGroup.NotificationRules.Where(rule => rule.Enabled).ToList();

                        // Check if the conditions are available.
                        if (notificationRules.Any())
                        {
                            // All the conditions of the rule group will have same notification target and also notification action group.
                            var notificationRule = notificationRules.First();

                            var target = notificationRule.NotificationRuleTarget;
                            if (target != null)
                            {
                                notificationPolicy.Scope = target.Name;
                                // This writes the private field directly rather than going through
                                // the TargetKind string setter. The type text is parsed to
                                // ConditionTargetType and then mapped to a TargetKind.
                                notificationPolicy.targetKind = Cmdlets.Enums.EnumConverter.TargetKindMapping[(ConditionTargetType)Enum.Parse(typeof(ConditionTargetType), target.NotificationRuleTargetType)];
                                // One TargetId is made per target value, in the same order.
                                notificationPolicy.TargetIds = target.NotificationRuleTargetValues.Select(ruleTargetValue => ruleTargetValue.Value).ToArray();
                            }

                            // Only the first action of the chosen rule is used, and this step is
                            // skipped when actionEmails is null.
                            var ruleAction = notificationRule.NotificationRuleActions.FirstOrDefault();
                            if (ruleAction != null && actionEmails != null)
                            {
                                // The first email action whose RuleAction.Id equals this action's
                                // Id supplies the addresses and culture. When nothing matches,
                                // both fields stay null.
                                var actionEmailData = actionEmails.Where(actionEmail => actionEmail.RuleAction.Id == ruleAction.Id)
                                                                  .Select(actionEmail => new { EmailAddressList = actionEmail.EmailAddressList, CultureName = actionEmail.CultureName })
                                                                  .FirstOrDefault();

                                if (actionEmailData != null)
                                {
                                    notificationPolicy.EmailCultureName = actionEmailData.CultureName;
                                    notificationPolicy.EmailAddresses = actionEmailData.EmailAddressList;
                                }
                            }

                            // One condition is made per enabled rule, in rule order, not just for
                            // the first rule.
                            notificationPolicy.Conditions = notificationRules.Select(MonitorNotificationPolicyCondition.Copy).ToArray();
                        }
                    }


                    // The policy is added even when it has no conditions.
                    retVal.Add(notificationPolicy);
                }
            }
            return retVal;
        }
    }
}
