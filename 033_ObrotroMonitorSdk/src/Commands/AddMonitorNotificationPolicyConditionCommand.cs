/*
 * Adds one alert condition to a notification policy, or re-enables a disabled one. Process
 * resolves the policy Uid, checks the arguments, and loads the rule group through Proxy. It
 * refuses if an enabled rule with the same template id already exists. Otherwise it builds a
 * MonitorNotificationPolicyCondition from the parameters and converts it to a
 * MonitorNotificationRule. That rule keeps the old rule's Id if one was found and borrows target
 * and actions from the group's first rule. The rule is saved first, then the group's rule list is
 * rebuilt around it and the group is saved in a second call.
 */
using System;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;
using System.Linq;
using Obrotro.Monitor.Sdk.Cmdlets.Enums;
using Obrotro.Monitor.Sdk.PowerShell;

namespace Obrotro.Monitor.Sdk.Commands
{
    /// <summary>
    /// This cmdlet checks for existing conditions based on Uid and ConditionType combination.
    /// If such a condition is found, ReturnRecord with ReturnCode.InvalidInputParameter is returned.
    /// Else we proceed to try and add a new condition.
    /// If a condition with ReturnCode.InvalidInputParameter is returned, that means that the user
    /// has inserted an existing ConditionType. Look at the UI and choose amongst the list of
    /// types that are supported.
    /// </summary>
    [Cmdlet(VerbsCommon.Add, "MonitorNotificationPolicyCondition", DefaultParameterSetName = "NoDefinitions")]
    [OutputType(typeof (MonitorNotificationPolicy))]
    public class AddMonitorNotificationPolicyConditionCommand : LoggingCmdletBase
    {
        /// <summary>
        /// Only the Uid of the piped policy is read; its rules are fetched again from the server.
        /// </summary>
        [Parameter(ParameterSetName = "InputObjectSet", Mandatory = true, ValueFromPipeline = true)]
        public MonitorNotificationPolicy InputObject { get; set; }

        /// <summary>
        /// Used only when no InputObject is bound; a value of 0 is rejected before any server call.
        /// </summary>
        [Parameter(ParameterSetName = "UidSet", Mandatory = true)]
        public Int64 Uid { get; set; }

        /// <summary>
        /// Must be mapped in EnumConverter.ConditionTypeMapping, except for the LocalHostCache
        /// types, which ValidateArguments rejects first.
        /// </summary>
        [Parameter(ParameterSetName = "UidSet", Mandatory = true)]
        [Parameter(ParameterSetName = "InputObjectSet", Mandatory = true)]
        [ValidateNotNullOrEmpty]
        public ConditionType ConditionType { get; set; }

        /// <summary>
        /// Each nullable parameter left null is simply not written as a rule parameter, so the
        /// server keeps its own default for it.
        /// </summary>
        [Parameter(ParameterSetName = "UidSet", Mandatory = false)]
        [Parameter(ParameterSetName = "InputObjectSet", Mandatory = false)]
        [AllowNull]
        public Int32? AlertThreshold { get; set; }

        [Parameter(ParameterSetName = "UidSet", Mandatory = false)]
        [Parameter(ParameterSetName = "InputObjectSet", Mandatory = false)]
        [AllowNull]
        public Int32? AlarmThreshold { get; set; }

        /// <summary>
        /// All TimeSpan parameters are sent as whole seconds, so any fraction of a second is
        /// dropped, e.g. 1.9 s is sent as 1.
        /// </summary>
        [Parameter(ParameterSetName = "UidSet", Mandatory = false)]
        [Parameter(ParameterSetName = "InputObjectSet", Mandatory = false)]
        [AllowNull]
        public TimeSpan? AlertRenotification { get; set; }

        [Parameter(ParameterSetName = "UidSet", Mandatory = false)]
        [Parameter(ParameterSetName = "InputObjectSet", Mandatory = false)]
        [AllowNull]
        public TimeSpan? AlarmRenotification { get; set; }

        /// <summary>
        /// Stored in the rule under the parameter id "Period".
        /// </summary>
        [Parameter(ParameterSetName = "UidSet", Mandatory = false)]
        [Parameter(ParameterSetName = "InputObjectSet", Mandatory = false)]
        [AllowNull]
        public TimeSpan? SearchWindow { get; set; }

        [Parameter(ParameterSetName = "UidSet", Mandatory = false)]
        [Parameter(ParameterSetName = "InputObjectSet", Mandatory = false)]
        [AllowNull]
        public TimeSpan? AlertConditionPersistenceInterval { get; set; }

        [Parameter(ParameterSetName = "UidSet", Mandatory = false)]
        [Parameter(ParameterSetName = "InputObjectSet", Mandatory = false)]
        [AllowNull]
        public TimeSpan? AlarmConditionPersistenceInterval { get; set; }

        /// <summary>
        /// The time interval to group data into bins when evaluating condition
        /// </summary>
        [Parameter(ParameterSetName = "UidSet", Mandatory = false)]
        [Parameter(ParameterSetName = "InputObjectSet", Mandatory = false)]
        [AllowNull]
        public TimeSpan? Granularity { get; set; }

        /// <summary>
        /// The number of samples to collect to count alert condition
        /// </summary>
        [Parameter(ParameterSetName = "UidSet", Mandatory = false)]
        [Parameter(ParameterSetName = "InputObjectSet", Mandatory = false)]
        [AllowNull]
        public Int32? AlertSampleCount { get; set; }

        /// <summary>
        /// The number of samples to collect to count alarm condition
        /// </summary>
        [Parameter(ParameterSetName = "UidSet", Mandatory = false)]
        [Parameter(ParameterSetName = "InputObjectSet", Mandatory = false)]
        [AllowNull]
        public Int32? AlarmSampleCount { get; set; }

        /// <summary>
        /// The number of samples to collect to count alert condition as percentage of total in the search window
        /// </summary>
        [Parameter(ParameterSetName = "UidSet", Mandatory = false)]
        [Parameter(ParameterSetName = "InputObjectSet", Mandatory = false)]
        [AllowNull]
        public Int32? AlertSamplePercent { get; set; }

        /// <summary>
        /// The number of samples to collect to count alarm condition as percentage of total in the search window
        /// </summary>
        [Parameter(ParameterSetName = "UidSet", Mandatory = false)]
        [Parameter(ParameterSetName = "InputObjectSet", Mandatory = false)]
        [AllowNull]
        public Int32? AlarmSamplePercent { get; set; }

        /// <summary>
        /// Returns a ReturnRecord instead of throwing for lookup problems, but ValidateArguments
        /// throws ArgumentException for bad argument combinations.
        /// </summary>
        protected override ReturnRecord Process()
        {
            // A piped object takes precedence; in the UidSet parameter set InputObject is null, so
            // Uid is used.
            var uidToLookUp = InputObject != null ? InputObject.Uid : Uid;
            // Catches both an unset Uid and a piped policy whose Uid is 0, without contacting the
            // server.
            if (uidToLookUp == 0)
            {
                return ReturnRecord.CreateRecord(ReturnCode.InvalidInputParameter);
            }

            // Runs before any Proxy call, so rejected arguments never cause a server round trip.
            ValidateArguments();

            ReturnRecord result;

            MonitorNotificationRuleGroup[] ruleGroups;
            // The policy Uid is the only non-null filter passed in this call.
            result = Proxy.GetMonitorNotificationRuleGroup(out ruleGroups, null, uidToLookUp, null, null, null);
            // Logs an empty count when the server returned a null array.
            WriteVerbose("Retrieved Notification Policy: Uid " + uidToLookUp + ", Found: " + (ruleGroups == null ? (int?) null : ruleGroups.Length));

            // A failed call, a null array and an empty array are all reported as ObjectNotFound.
            if (!result.IsSuccess ||
                ruleGroups == null ||
                !ruleGroups.Any())
            {
                return ReturnRecord.CreateRecord(ReturnCode.ObjectNotFound);
            }

            // Only the first group is used, even if several were returned.
            var ruleGroup = ruleGroups.First();

            //Check if the condition alrealdy exists i.e. it has been reconfgured in the policy
            WriteVerbose("Checking if the condition already exists");
            // Matches on NotificationTemplateId against the mapped template string; a null rule
            // array counts as empty, and only the first match is kept.
            var condition = (ruleGroup.NotificationRules ?? new MonitorNotificationRule[0]).Where(notificationRule => notificationRule.NotificationTemplateId == EnumConverter.ConditionTypeMapping[ConditionType]).FirstOrDefault();
            // A matching rule that is disabled is not an error: it is kept in condition so its Id
            // is reused and it is replaced in the list below.
            if (condition != null && condition.Enabled)
            {
                WriteVerbose("Condition already exists. Aborting!");
                return ReturnRecord.CreateRecord(ReturnCode.InvalidInputParameter);
            }

            WriteVerbose("Creating new condition");

            // Going through Copy turns the typed parameters into string rule parameters. Setting
            // ConditionType parses the mapped string back into the enum, ignoring case, so
            // "SessionsPeakConnectedCount" becomes SessionsPeakconnectedCount and maps back to the
            // same template id.
            var notificationCondition = MonitorNotificationPolicyCondition.Copy(
                new MonitorNotificationPolicyCondition() {
                    ConditionType = EnumConverter.ConditionTypeMapping[ConditionType],
                    AlertThreshold = AlertThreshold,
                    AlarmThreshold = AlarmThreshold,
                    AlertRenotification = AlertRenotification,
                    AlarmRenotification = AlarmRenotification,
                    AlertConditionPersistenceInterval = AlertConditionPersistenceInterval,
                    AlarmConditionPersistenceInterval = AlarmConditionPersistenceInterval,
                    AlertSampleCount = AlertSampleCount,
                    AlarmSampleCount = AlarmSampleCount,
                    AlertSamplePercent = AlertSamplePercent,
                    AlarmSamplePercent = AlarmSamplePercent,
                    SearchWindow = SearchWindow,
                    Granularity = Granularity
                });

            // Id 0 is sent when no earlier rule exists; otherwise the disabled rule is overwritten
            // under its own Id.
            notificationCondition.Id = condition != null ? condition.Id : 0;
            // Uses the enum name, which can differ in case from the template id, e.g.
            // SessionsPeakconnectedCount.
            notificationCondition.RuleName = ConditionType.ToString();
            // The new rule is enabled only when the group's state string equals "Enabled"; a
            // disabled policy gets a disabled rule.
            notificationCondition.Enabled = ruleGroup.NotificationGroupState == NotificationGroupState.Enabled.ToString();
            // Target and actions come from the group's first rule, whatever its condition type. In
            // a group with no rules they stay as Copy left them.
            if (ruleGroup.NotificationRules != null && ruleGroup.NotificationRules.Any())
            {
                var alertCondition = ruleGroup.NotificationRules.First();
                notificationCondition.NotificationRuleTarget = alertCondition.NotificationRuleTarget;
                notificationCondition.NotificationRuleActions = alertCondition.NotificationRuleActions;
            }

            WriteVerbose("Commiting new condition");
            MonitorNotificationRule newNotificationRule;
            // The server hands back the stored rule, which is what goes into the group list below.
            result = Proxy.SetMonitorNotificationRule(out newNotificationRule, notificationCondition);

            if (result.IsSuccess)
            {
                // A mutable copy of the group's rules, so the old entry can be swapped for the
                // saved one.
                var notificationRuleSet = (ruleGroup.NotificationRules ?? new MonitorNotificationRule[0]).ToList();
                // When condition is null the predicate is false for every rule, so nothing is
                // removed; otherwise the disabled rule with the same Id is dropped so the list
                // does not hold it twice.
                notificationRuleSet.RemoveAll(rule => condition != null && rule.Id == condition.Id);
                notificationRuleSet.Add(newNotificationRule);
                ruleGroup.NotificationRules = notificationRuleSet.ToArray();

                MonitorNotificationRuleGroup[] rulesUpdated;

                WriteVerbose("Updating Notification Policy");
                // The group is saved with its rebuilt rule list; the returned groups are not used
                // and only the result record is kept.
                result = Proxy.SetMonitorNotificationRuleGroup(out rulesUpdated, new[] { ruleGroup });
            }

            // This is the rule-save result if that save failed, otherwise the result of the group
            // save.
            return result;
        }

        /// <summary>
        /// Throws ArgumentException on the first broken rule; condition types not named in any
        /// branch pass without checks.
        /// </summary>
        private void ValidateArguments()
        {
            // For CPU and memory conditions, each persistence interval, when given, must be at
            // least 600 seconds. For example 00:05:00 throws while 00:10:00 passes.
            if (ConditionType.CpuUsage == ConditionType || ConditionType.MemoryUsage == ConditionType)
            {
                if (AlertConditionPersistenceInterval != null && AlertConditionPersistenceInterval < TimeSpan.FromSeconds(600))
                {
                    throw new ArgumentException("AlertConditionPersistenceInterval should be greater than or equal to 600 seconds.");
                }

                if (AlarmConditionPersistenceInterval != null && AlarmConditionPersistenceInterval < TimeSpan.FromSeconds(600))
                {
                    throw new ArgumentException("AlarmConditionPersistenceInterval should be greater than or equal to 600 seconds.");
                }
            }
            else if (ConditionType.FailedMachinePercentage == ConditionType
                     || ConditionType.UnregisteredMachinesPercentage == ConditionType)
            {
                // Percentage conditions need both thresholds, so these checks run before the
                // .Value reads below.
                if (AlertThreshold == null || AlarmThreshold == null)
                {
                    throw new ArgumentException("One or more required parameters missing: alertThreshold, alarmThreshold.");
                }

                // Valid range is 1 to 100 inclusive: 0 and 101 both throw.
                if (AlertThreshold > 100 || AlertThreshold <= 0)
                {
                    throw new ArgumentException("alertThreshold should be in the range 1 to 100");
                }
                if (AlarmThreshold > 100 || AlarmThreshold <= 0)
                {
                    throw new ArgumentException("alarmThreshold should be in the range 1 to 100");
                }

                // The alarm threshold must be strictly above the alert threshold: 50 and 50
                // throws, 50 and 80 passes.
                if (AlarmThreshold.Value <= AlertThreshold.Value)
                {
                    throw new ArgumentException("alarmThreshold should be greater than alertThreshold");
                }
            }
            else if (ConditionType.LocalHostCacheConfigSyncFailure == ConditionType
                     || ConditionType.LocalHostCacheNotification == ConditionType
                     || ConditionType.LocalHostCacheConfigSyncServiceFailure == ConditionType)
            {
                // These LocalHostCache types can never be added, and they have no entry in
                // ConditionTypeMapping either.
                throw new ArgumentException("Cannot add this alert condition to policy");
            }
        }
    }
}
