/*
 * Holds the string constants that name the local host cache alert policies, conditions and rule
 * templates. Each condition name is built by appending a suffix to the shared LHCPrefix, so
 * "Outage" becomes "LocalHostCacheOutage".
 */
using System.Collections.Generic;

namespace Obrotro.Monitor.Sdk.Constant
{
    public class LocalHostCacheConstants
    {
        public const string LHCPrefix = "LocalHostCache";
        public const string LHCPredefinedPolicyName = "Local Host Caching Alert";
        public const string LHCNotificationConditionName = LHCPrefix + "Notification";
        public const string LHCConfigSyncFailureConditionName = LHCPrefix + "ConfigSyncFailure";
        /// <summary>
        /// This is static readonly because a List cannot be const. It holds just the notification
        /// and config sync failure condition names, in that order.
        /// </summary>
        public static readonly List<string> LocalHostCachePolicyNames = new List<string>() { LHCNotificationConditionName, LHCConfigSyncFailureConditionName };

        public const string LhcCssFailureAlertPolicyName = "Local Host Cache - Config Sync Failure";
        public const string LhcCssFailureAlertConditionName = LHCPrefix + "ConfigSyncServiceFailure";
        public const string LhcCssFailureRuleTemplateName = "Local Host Cache Configuration Sync Service Failure";

        public const string LhcRuleTemplatePrefix = "Local Host Cache";
        public const string LhcOutageAlertPolicyName = "Local Host Cache - Outage";
        public const string LhcOutageAlertCondtionName = LHCPrefix + "Outage";
    }
}
