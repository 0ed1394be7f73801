/*
 * Carries one alert condition's settings in PowerShell-friendly types and converts them to and
 * from the SDK's MonitorNotificationRule. A rule stores its settings as a flat array of string
 * parameters keyed by TemplateParameterId, and some ids differ from the property names, for
 * example SearchWindow is "Period". Copy(rule) parses those strings back into typed properties.
 * Copy(condition) writes one Int32-typed parameter for each non-null property. Durations travel as
 * whole seconds both ways, so a round trip keeps every value except sub-second parts.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.Serialization;
using Obrotro.Monitor.Sdk.Cmdlets.Enums;

namespace Obrotro.Monitor.Sdk.PowerShell
{
    /// <summary>
    /// Describes the conditions for notification.
    /// </summary>
    [DataContract]
    public class MonitorNotificationPolicyCondition
    {
        /// <summary>
        /// Holds the enum value behind the string property; until the setter runs it is
        /// default(ConditionType).
        /// </summary>
        private ConditionType conditionType;

        /// <summary>
        /// Type of the Alert Condition.
        /// </summary>
        [DataMember(Name = "ConditionType")]
        public string ConditionType
        {
            get
            {
                // Returns the enum member name, not the mapped template id, so the two can differ
                // in case, e.g. "SessionsPeakconnectedCount".
                return conditionType.ToString();
            }
            set
            {
                // The parse ignores case, so any template id from ConditionTypeMapping is
                // accepted. A string that names no member throws ArgumentException, and null
                // throws ArgumentNullException.
                conditionType = (ConditionType)Enum.Parse(typeof(ConditionType), value, true);
            }
        }

        /// <summary>
        /// The value at which to be set into the red state.
        /// </summary>
        [DataMember]
        public int? AlertThreshold { get; set; }

        /// <summary>
        /// The value at which to be set into the orange state.
        /// </summary>
        [DataMember]
        public int? AlarmThreshold { get; set; }

        /// <summary>
        /// Rate at which the summaries are sent.
        /// </summary>
        [DataMember]
        public TimeSpan? AlertRenotification { get; set; }

        /// <summary>
        /// Rate at which the summaries are sent.
        /// </summary>
        [DataMember]
        public TimeSpan? AlarmRenotification { get; set; }

        /// <summary>
        /// Persistence Interval in seconds for Alert State
        /// </summary>
        [DataMember]
        public TimeSpan? AlertConditionPersistenceInterval { get; set; }

        /// <summary>
        /// Persistence Interval in seconds for Alarm State
        /// </summary>
        [DataMember]
        public TimeSpan? AlarmConditionPersistenceInterval { get; set; }

        /// <summary>
        /// The time interval to collect data over when evaluating condition
        /// </summary>
        [DataMember]
        public TimeSpan? SearchWindow { get; set; }

        /// <summary>
        /// The time interval to group data into bins when evaluating condition
        /// </summary>
        [DataMember]
        public TimeSpan? Granularity { get; set; }

        /// <summary>
        /// The number of samples to collect to count alert condition
        /// </summary>
        [DataMember]
        public int? AlertSampleCount { get; set; }

        /// <summary>
        /// The number of samples to collect to count alarm condition
        /// </summary>
        [DataMember]
        public int? AlarmSampleCount { get; set; }

        /// <summary>
        /// The number of samples to collect to count alert condition as percentage of total
        /// </summary>
        [DataMember]
        public int? AlertSamplePercent { get; set; }

        /// <summary>
        /// The number of samples to collect to count alarm condition as percentage of total
        /// </summary>
        [DataMember]
        public int? AlarmSamplePercent { get; set; }

        /// <summary>
        /// Rebuilds typed settings from a stored rule; rule.NotificationRuleParameters must not be
        /// null because it is enumerated directly.
        /// </summary>
        public static MonitorNotificationPolicyCondition Copy(MonitorNotificationRule rule)
        {
            // Assigning the template id runs the ConditionType setter, so a template id naming no
            // enum member throws here.
            var conditionParameters = new MonitorNotificationPolicyCondition() { ConditionType = rule.NotificationTemplateId };

            foreach (var parameter in rule.NotificationRuleParameters)
            {
                int parsedValue;
                // Values that are not whole numbers, such as "12.5" or an empty string, are
                // skipped and their property stays null.
                if (!int.TryParse(parameter.Value, out parsedValue))
                    continue;

                // Each known id sets one property. If an id appears twice, the later parameter
                // overwrites the earlier value.
                switch (parameter.TemplateParameterId)
                {
                    case "AlertThreshold":
                        conditionParameters.AlertThreshold = parsedValue;
                        break;
                    case "AlarmThreshold":
                        conditionParameters.AlarmThreshold = parsedValue;
                        break;
                    case "AlertReannouncement":
                        // Parameter values are seconds, e.g. "3600" becomes 01:00:00.
                        conditionParameters.AlertRenotification = new TimeSpan(0, 0, parsedValue);
                        break;
                    case "AlarmReannouncement":
                        conditionParameters.AlarmRenotification = new TimeSpan(0, 0, parsedValue);
                        break;
                    case "Period":
                        // The server's "Period" parameter is the search window.
                        conditionParameters.SearchWindow = new TimeSpan(0, 0, parsedValue);
                        break;
                    case "AlertPeriod":
                        // "AlertPeriod" and "AlarmPeriod" hold the persistence intervals, not the
                        // search window.
                        conditionParameters.AlertConditionPersistenceInterval = new TimeSpan(0, 0, parsedValue);
                        break;
                    case "AlarmPeriod":
                        conditionParameters.AlarmConditionPersistenceInterval = new TimeSpan(0, 0, parsedValue);
                        break;
                    case "AlertCount":
                        conditionParameters.AlertSampleCount = parsedValue;
                        break;
                    case "AlarmCount":
                        conditionParameters.AlarmSampleCount = parsedValue;
                        break;
                    case "AlertPercent":
                        conditionParameters.AlertSamplePercent = parsedValue;
                        break;
                    case "AlarmPercent":
                        conditionParameters.AlarmSamplePercent = parsedValue;
                        break;
                    case "Granularity":
                        conditionParameters.Granularity = new TimeSpan(0, 0, parsedValue);
                        break;
                    default:
                        // Unknown parameter ids are ignored; continue here has the same effect as
                        // break, since the switch ends the loop body.
                        continue;
                }
            }
            // Properties with no matching parameter stay null, which lets Copy(condition) leave
            // them out again.
            return conditionParameters;
        }

        /// <summary>
        /// Builds a rule that holds only a template id and parameters. Id, RuleName, Enabled,
        /// target and actions are left to the caller, as the add cmdlet sets them itself.
        /// </summary>
        public static MonitorNotificationRule Copy(MonitorNotificationPolicyCondition condition)
        {
            // Parameters are added in a fixed order, one for each non-null property. A condition
            // with every property null produces an empty array.
            var parameters = new List<MonitorNotificationRuleParameter>();
            if (condition.AlertThreshold != null)
            {
                var parameter = new MonitorNotificationRuleParameter()
                {
                    NotificationRuleParameterType = NotificationRuleParameterType.Int32.ToString(),
                    TemplateParameterId = "AlertThreshold",
                    Value = condition.AlertThreshold.Value.ToString(CultureInfo.InvariantCulture)
                };
                parameters.Add(parameter);
            }
            if (condition.AlarmThreshold != null)
            {
                var parameter = new MonitorNotificationRuleParameter()
                {
                    NotificationRuleParameterType = NotificationRuleParameterType.Int32.ToString(),
                    TemplateParameterId = "AlarmThreshold",
                    Value = condition.AlarmThreshold.Value.ToString(CultureInfo.InvariantCulture)
                };
                parameters.Add(parameter);
            }
            if (condition.AlertRenotification != null)
            {
                var parameter = new MonitorNotificationRuleParameter()
                {
                    NotificationRuleParameterType = NotificationRuleParameterType.Int32.ToString(),
                    TemplateParameterId = "AlertReannouncement",
                    Value = ((int)condition.AlertRenotification.Value.TotalSeconds)
                        .ToString(CultureInfo.InvariantCulture)
                };
                parameters.Add(parameter);
            }
            if (condition.AlarmRenotification != null)
            {
                var parameter = new MonitorNotificationRuleParameter()
                {
                    NotificationRuleParameterType = NotificationRuleParameterType.Int32.ToString(),
                    TemplateParameterId = "AlarmReannouncement",
                    Value = ((int) condition.AlarmRenotification.Value.TotalSeconds)
                        .ToString(CultureInfo.InvariantCulture)
                };
                parameters.Add(parameter);
            }
            if (condition.SearchWindow != null)
            {
                var parameter = new MonitorNotificationRuleParameter()
                {
                    NotificationRuleParameterType = NotificationRuleParameterType.Int32.ToString(),
                    TemplateParameterId = "Period",
                    Value = ((int)condition.SearchWindow.Value.TotalSeconds)
                        .ToString(CultureInfo.InvariantCulture)
                };
                parameters.Add(parameter);
            }
            if (condition.AlertConditionPersistenceInterval != null)
            {
                var parameter = new MonitorNotificationRuleParameter()
                {
                    NotificationRuleParameterType = NotificationRuleParameterType.Int32.ToString(),
                    TemplateParameterId = "AlertPeriod",
                    Value = ((int)condition.AlertConditionPersistenceInterval.Value.TotalSeconds)
                        .ToString(CultureInfo.InvariantCulture)
                };
                parameters.Add(parameter);
            }
            if (condition.AlarmConditionPersistenceInterval != null)
            {
                var parameter = new MonitorNotificationRuleParameter()
                {
                    NotificationRuleParameterType = NotificationRuleParameterType.Int32.ToString(),
                    TemplateParameterId = "AlarmPeriod",
                    Value = ((int)condition.AlarmConditionPersistenceInterval.Value.TotalSeconds)
                        .ToString(CultureInfo.InvariantCulture)
                };
                parameters.Add(parameter);
            }
            if (condition.Granularity != null)
            {
                var parameter = new MonitorNotificationRuleParameter()
                {
                    NotificationRuleParameterType = NotificationRuleParameterType.Int32.ToString(),
                    TemplateParameterId = "Granularity",
                    Value = ((int)condition.Granularity.Value.TotalSeconds)
                        .ToString(CultureInfo.InvariantCulture)
                };
                parameters.Add(parameter);
            }
            if (condition.AlertSampleCount != null)
            {
                var parameter = new MonitorNotificationRuleParameter()
                {
                    NotificationRuleParameterType = NotificationRuleParameterType.Int32.ToString(),
                    TemplateParameterId = "AlertCount",
                    Value = condition.AlertSampleCount.Value.ToString(CultureInfo.InvariantCulture)
                };
                parameters.Add(parameter);
            }
            if (condition.AlarmSampleCount != null)
            {
                var parameter = new MonitorNotificationRuleParameter()
                {
                    NotificationRuleParameterType = NotificationRuleParameterType.Int32.ToString(),
                    TemplateParameterId = "AlarmCount",
                    Value = condition.AlarmSampleCount.Value.ToString(CultureInfo.InvariantCulture)
                };
                parameters.Add(parameter);
            }
            if (condition.AlertSamplePercent != null)
            {
                var parameter = new MonitorNotificationRuleParameter()
                {
                    NotificationRuleParameterType = NotificationRuleParameterType.Int32.ToString(),
                    TemplateParameterId = "AlertPercent",
                    Value = condition.AlertSamplePercent.Value.ToString(CultureInfo.InvariantCulture)
                };
                parameters.Add(parameter);
            }
            if (condition.AlarmSamplePercent != null)
            {
                var parameter = new MonitorNotificationRuleParameter()
                {
                    NotificationRuleParameterType = NotificationRuleParameterType.Int32.ToString(),
                    TemplateParameterId = "AlarmPercent",
                    Value = condition.AlarmSamplePercent.Value.ToString(CultureInfo.InvariantCulture)
                };
                parameters.Add(parameter);
            }
            return new MonitorNotificationRule()
            {
                NotificationTemplateId = EnumConverter.ConditionTypeMapping[condition.conditionType],
                NotificationRuleParameters = parameters.ToArray()
            };
        }
    }
}
