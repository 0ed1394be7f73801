/*
 * Adds validated target ids to every rule of one notification policy. ValidateArguments must run
 * first, because it both checks each id against TargetKind and fills formattedTargetIds with the
 * normalized ids that the rest of Process reads. The new target values are worked out once from
 * the first rule's target. They are then written into each rule of the group, and each rule is
 * saved through the proxy, stopping at the first failed save. GuidExtensions provides the Guid
 * check used during validation.
 */
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Monitor.Sdk.Commands;
using Obrotro.Monitor.Sdk.Cmdlets.Enums;
using Obrotro.Monitor.Sdk.PowerShell;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using System.Text.RegularExpressions;

namespace Obrotro.Monitor.Sdk.Commands
{
    [Cmdlet(VerbsCommon.Add, "MonitorNotificationPolicyTargets", DefaultParameterSetName = "NoDefinitions")]
    [OutputType(typeof(MonitorNotificationPolicy))]
    public class AddMonitorNotificationPolicyTargetsCommand : LoggingCmdletBase
    {
        [Parameter(Mandatory = true, ValueFromPipeline = true, ParameterSetName = "InputObjectSet")]
        public MonitorNotificationPolicy InputObject { get; set; }

        [Parameter(Mandatory = true, ParameterSetName = "UidSet")]
        public long Uid { get; set; }

        /// <summary>
        /// This parameter is depracated. Don't specify this for any notification rule groups.
        /// Scope of targeting.
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = "UidSet")]
        [Parameter(Mandatory = false, ParameterSetName = "InputObjectSet")]
        public string Scope { get; set; }

        /// <summary>
        /// Target kind.
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = "UidSet")]
        [Parameter(Mandatory = false, ParameterSetName = "InputObjectSet")]
        public TargetKind TargetKind { get; set; }
        
        [Parameter(Mandatory = true, ParameterSetName = "UidSet")]
        [Parameter(Mandatory = true, ParameterSetName = "InputObjectSet")]
        public string[] TargetIds { get; set; }

        /// <summary>
        /// Normalized ids shared between ValidateArguments and Process; it is replaced with an
        /// empty list at the start of each Process call, so ids from an earlier call don't build
        /// up.
        /// </summary>
        private List<string> formattedTargetIds { get; set; }

        protected override ReturnRecord Process()
        {
            this.formattedTargetIds = new List<string>();

            // An InputObject takes precedence over Uid; an id of 0 is rejected before any
            // validation or server call.
            long ruleGroupId = this.InputObject != null ? this.InputObject.Uid : this.Uid;

            if (ruleGroupId == 0)
            {
                return ReturnRecord.CreateRecord(ReturnCode.InvalidArguments);
            }

            // Throws before any proxy call if an id or the kind is invalid, so a bad argument
            // never changes the server.
            this.ValidateArguments();

            ReturnRecord returnRecord = this.Proxy.GetMonitorNotificationRuleGroup(out var ruleGroups, null, ruleGroupId);
            this.WriteVerbose($"Retrieved Notification Policy: Uid {ruleGroupId}, Found: {ruleGroups?.Length}");

            if (!returnRecord.IsSuccess || ruleGroups is null || !ruleGroups.Any())
            {
                return ReturnRecord.CreateRecord(ReturnCode.HttpNotFound);
            }

            // Only the first returned group is used if the query returns several.
            var ruleGroup = ruleGroups.First();
            if (ruleGroup.NotificationRules is null || !ruleGroup.NotificationRules.Any())
            {
                return ReturnRecord.CreateRecord(ReturnCode.InvalidArguments);
            }
            else if (ruleGroup.Name.Equals("Local Host Caching Alert", StringComparison.OrdinalIgnoreCase) ||
                ruleGroup.Name.Equals("Local Host Cache - Config Sync Failure", StringComparison.OrdinalIgnoreCase))
            {
                this.WriteVerbose($"Cannot add targets to policy with Uid {ruleGroupId} and Name = {ruleGroup.Name}");
                return ReturnRecord.CreateRecord(ReturnCode.InvalidArguments);
            }

            // All rules of a rule group will have the same target (unless user modified through ESC)
            // Retrieve target from first rule in rule group
            var rule = ruleGroup.NotificationRules.First();

            // A rule with no target needs a valid kind to build one. ValidateArguments already
            // throws for Invalid when any id is given, so this check only matters when TargetIds
            // is empty.
            if (rule.NotificationRuleTarget is null && TargetKind == TargetKind.Invalid)
            {
                return ReturnRecord.CreateRecord(ReturnCode.InvalidArguments);
            }

            returnRecord = ReturnRecord.CreateRecord(ReturnCode.Success);
            MonitorNotificationRuleTargetValue[] targetValues = null;
            // If the rule has no target yet, set the target using all the specified target ids
            if (rule.NotificationRuleTarget is null)
            {
                this.WriteVerbose($"Adding specified target as the first target to Notification Policy: Uid = {ruleGroupId}");
                // No filtering in this branch: every normalized id is used, repeats included, e.g.
                // ids {a, a} give two values.
                targetValues = this.formattedTargetIds
                    .Select(targetId => new MonitorNotificationRuleTargetValue { Value = targetId })
                    .ToArray();
            }
            // If the rule has targets, filter specified target ids to get new targets and append to existing targets
            else
            {
                this.WriteVerbose($"Adding specified target to existing targets in Notification Policy: Uid = {ruleGroupId}");
                // Existing values come from the first rule only. The string comparison is
                // case-sensitive, so it matches Guids only because they were lowercased to "D"
                // form. Example: existing {a}, input {a, b} gives the new values {b}; repeated new
                // ids are not collapsed.
                var existingTargetValues = rule.NotificationRuleTarget.NotificationRuleTargetValues.Select(targetValue => targetValue.Value);
                targetValues = this.formattedTargetIds
                    .Where(t => !existingTargetValues.Contains(t))
                    .Select(newTargetValue => new MonitorNotificationRuleTargetValue { Value = newTargetValue })
                    .ToArray();
            }

            foreach (var ruleInRuleGroup in ruleGroup.NotificationRules)
            {
                // Initialize Notification Rule Target if null
                if (ruleInRuleGroup.NotificationRuleTarget is null)
                {
                    // Name comes from Scope and may be null; the type is the SDK value mapped from
                    // TargetKind. Every rule built here shares the same targetValues array.
                    ruleInRuleGroup.NotificationRuleTarget = new MonitorNotificationRuleTarget
                    {
                        Name = this.Scope,
                        NotificationRuleTargetType = EnumConverter.TargetKindMapping.ConvertToSdkValue(this.TargetKind).ToString(),
                        NotificationRuleTargetValues = targetValues
                    };
                }
                // Otherwise, add new target values to existing notification rule target
                else
                {
                    // Appends to this rule's own values; the filtering above used the first rule's
                    // values, so this rule's values are not checked again.
                    var modifiedTargetValue = ruleInRuleGroup.NotificationRuleTarget.NotificationRuleTargetValues.ToList();
                    modifiedTargetValue.AddRange(targetValues);
                    ruleInRuleGroup.NotificationRuleTarget.NotificationRuleTargetValues = modifiedTargetValue.ToArray();
                }

                // Each rule is saved on its own; on a failure, rules saved earlier in the loop
                // keep their new targets.
                returnRecord = this.Proxy.SetMonitorNotificationRule(out var _, ruleInRuleGroup);
                if (!returnRecord.IsSuccess)
                {
                    return returnRecord;
                }
            }

            // The record from the last successful save, or Success when there were no rules to
            // save.
            return returnRecord;
        }

        private void ValidateArguments()
        {
            // Each id is checked against the single TargetKind; the first bad id throws, and an
            // empty TargetIds throws nothing.
            foreach (var targetId in this.TargetIds)
            {
                switch (this.TargetKind)
                {
                    case TargetKind.BrokerMachine:
                    case TargetKind.Machine:
                    case TargetKind.VdaEndpoint:
                        // IsValidGuid itself throws for a string that doesn't parse, and returns
                        // false for Guid.Empty, which is then rejected here.
                        if (targetId == null || !targetId.IsValidGuid())
                        {
                            throw new ArgumentException("Invalid value : TargetID (should be a valid Guid)");
                        }

                        // Stored in "D" form, which is lowercase with hyphens and no braces, e.g.
                        // "{ABC...}" becomes "abc...".
                        this.formattedTargetIds.Add(new Guid(targetId).ToString("D"));
                        break;

                    case TargetKind.User:
                        // Requires S, a one-digit revision, an authority, and then at least two
                        // more numbers. "S-1-5-21-100-200-300-1001" matches, but "S-1-5-18" does
                        // not. A null id makes Regex.IsMatch throw.
                        const string pattern = "^S-\\d-\\d+-(\\d+-){1,14}\\d+$";
                        if (!Regex.IsMatch(targetId, pattern))
                        {
                            throw new ArgumentException("Invalid value : TargetId (should be a valid user Sid)");
                        }

                        this.formattedTargetIds.Add(targetId);
                        break;

                    default:
                        throw new ArgumentException("Invalid value : TargetKind (should be a valid Target Kind)");
                }
            }
        }
    }

    public static class GuidExtensions
    {
        /// <summary>
        /// Returns true only for a parseable Guid other than Guid.Empty; a string that doesn't
        /// parse throws ArgumentException instead of returning false.
        /// </summary>
        public static bool IsValidGuid(this string guid)
        {
            bool result = false;
            try
            {
                Guid convertedGuid = System.Guid.Empty;
                convertedGuid = new System.Guid(guid);
                result = (System.Guid.Empty != convertedGuid);
            }
            catch
            {
                throw new ArgumentException("Invalid value : TargetID (should be a valid Guid)");
            }

            return result;
        }
    }
}
