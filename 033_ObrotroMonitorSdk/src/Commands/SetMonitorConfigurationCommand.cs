using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Monitor.Sdk.Utilities;

namespace Obrotro.Monitor.Sdk.Commands
{
    /// <summary>
    ///     Sets the monitor configuration.
    /// </summary>
    [Cmdlet(VerbsCommon.Set, "MonitorConfiguration")]
    [OutputType(typeof(string))]
    public class SetMonitorConfigurationCommand : LoggingCmdletBase
    {
        /// <summary>
        ///     Gets or sets the Grooming Retention Days for the Monitor Session
        /// </summary>
        [Parameter]
        [ValidateRange(0, 1000)]
        public int? GroomSessionsRetentionDays { get; set; }

        /// <summary>
        ///     Gets or sets the Grooming Retention Days for the Monitor Failures
        /// </summary>
        [Parameter]
        [ValidateRange(0, 1000)]
        public int? GroomFailuresRetentionDays { get; set; }

        /// <summary>
        ///     Gets or sets the Grooming Retention Days of Load Indexes
        /// </summary>
        [Parameter]
        [ValidateRange(0, 1000)]
        public int? GroomLoadIndexesRetentionDays { get; set; }

        /// <summary>
        ///     Gets or sets the Grooming Retention Days for Deleted applications, desktops etc
        /// </summary>
        [Parameter]
        [ValidateRange(0, 1000)]
        public int? GroomDeletedRetentionDays { get; set; }

        /// <summary>
        ///     Gets or sets the Grooming Retention Days for Summaries
        /// </summary>
        [Parameter]
        [ValidateRange(0, 1000)]
        public int? GroomSummariesRetentionDays { get; set; }

        /// <summary>
        ///     Gets or sets the Grooming Retention Days for Machine Hotfix Log retention
        /// </summary>
        [Parameter]
        [ValidateRange(0, 1000)]
        public int? GroomMachineHotfixLogRetentionDays { get; set; }

        /// <summary>
        ///     Gets or sets the grooming retention days for minute.
        /// </summary>
        [Parameter]
        [ValidateRange(0, 1000)]
        public int? GroomMinuteRetentionDays { get; set; }

        /// <summary>
        ///     Gets or sets the grooming retention days for hour.
        /// </summary>
        [Parameter]
        [ValidateRange(0, 1000)]
        public int? GroomHourlyRetentionDays { get; set; }

        /// <summary>
        ///     Gets or sets the boolean value indicating data collection.
        /// </summary>
        [Parameter]
        public bool? DataCollectionEnabled { get; set; }

        /// <summary>
        ///     Gets or sets the full poll start hour.
        /// </summary>
        [Parameter]
        [ValidateRange(0, 23)]
        public int? FullPollStartHour { get; set; }

        /// <summary>
        ///     Gets or sets the grooming start hour.
        /// </summary>
        [Parameter]
        [ValidateRange(0, 23)]
        public int? GroomStartHour { get; set; }

        /// <summary>
        ///     Gets or sets the grooming start minute offset earliest.
        /// </summary>
        [Parameter]
        [ValidateRange(0, 1439)]
        public int? GroomStartMinuteOffsetEarliest { get; set; }

        /// <summary>
        ///     Gets or sets the grooming start minute offset latest.
        /// </summary>
        [Parameter]
        [ValidateRange(0, 1439)]
        public int? GroomStartMinuteOffsetLatest { get; set; }

        /// <summary>
        ///     Gets or sets the sync data to CAS start hour.
        /// </summary>
        [Parameter]
        [ValidateRange(0, 23)]
        public int? SyncDataToCasStartHour { get; set; }

        /// <summary>
        ///     Gets or sets the resolution poll time in hours.
        /// </summary>
        [Parameter]
        [ValidateRange(1, 1000)]
        public int? ResolutionPollTimeHours { get; set; }

        /// <summary>
        ///     Gets or sets the sync poll time in hours.
        /// </summary>
        [Parameter]
        [ValidateRange(1, 1000)]
        public int? SyncPollTimeHours { get; set; }

        /// <summary>
        ///     Gets or sets the boolean value indicating whether to show detailed SQL output.
        /// </summary>
        [Parameter]
        public bool? DetailedSqlOutputEnabled { get; set; }

        /// <summary>
        ///     Gets or sets the Monitor query timeout in seconds.
        /// </summary>
        [Parameter]
        public int? MonitorQueryTimeoutSeconds { get; set; }

        /// <summary>
        ///     Gets or sets the boolean value indicating whether to collect Hotfix Data.
        /// </summary>
        [Parameter]
        public bool? CollectHotfixDataEnabled { get; set; }

        /// <summary>
        ///     Gets or sets the Grooming Retention Days for Monitor Applicaiton Instance
        /// </summary>
        [Parameter]
        public int? GroomApplicationInstanceRetentionDays { get; set; }

        /// <summary>
        ///     Gets or sets the Retention Days for Monitor Applicaiton Application Errors
        /// </summary>
        [Parameter]
        [ValidateRange(0, 31)]
        public int? GroomApplicationErrorsRetentionDays { get; set; }

        /// <summary>
        ///     Gets or sets the Retention Days for Monitor Applicaiton Application Faults
        /// </summary>
        [Parameter]
        [ValidateRange(0, 31)]
        public int? GroomApplicationFaultsRetentionDays { get; set; }

        /// <summary>
        ///     Gets or sets the Grooming Retention Days for Monitor Notification Log
        /// </summary>
        [Parameter]
        public int? GroomNotificationLogRetentionDays { get; set; }

        /// <summary>
        ///     Gets or sets the Grooming Retention Days for Resource utilization raw data
        /// </summary>
        [Parameter]
        public int? GroomResourceUsageRawDataRetentionDays { get; set; }

        /// <summary>
        ///     Gets or sets the Grooming Retention Days for Resource utilization minute data
        /// </summary>
        [Parameter]
        public int? GroomResourceUsageMinuteDataRetentionDays { get; set; }

        /// <summary>
        ///     Gets or sets the Grooming Retention Days for Resource utilization hour data
        /// </summary>
        [Parameter]
        public int? GroomResourceUsageHourDataRetentionDays { get; set; }

        /// <summary>
        ///     Gets or sets the Grooming Retention Days for Resource utilization day data
        /// </summary>
        [Parameter]
        public int? GroomResourceUsageDayDataRetentionDays { get; set; }

        /// <summary>
        ///     Gets or sets the Grooming Retention Days for Process utilization hour data
        /// </summary>
        [Parameter]
        public int? GroomProcessUsageHourDataRetentionDays { get; set; }

        /// <summary>
        ///     Gets or sets the Grooming Retention Days for Process utilization day data
        /// </summary>
        [Parameter]
        public int? GroomProcessUsageDayDataRetentionDays { get; set; }

        /// <summary>
        ///     Gets or sets the Grooming Retention Days for user form factor data
        /// </summary>
        [Parameter]
        public int? GroomSessionMetricsDataRetentionDays { get; set; }

        /// <summary>
        ///     Gets or sets the Grooming Retention Days for Machine Metrics Data
        /// </summary>
        [Parameter]
        [ValidateRange(0, 366)]
        public int? GroomMachineMetricDataRetentionDays { get; set; }

        /// <summary>
        ///     Gets or sets the Grooming Retention Days for Machine Metrics Day Summary Data
        /// </summary>
        [Parameter]
        [ValidateRange(0, 366)]
        public int? GroomMachineMetricDaySummaryDataRetentionDays { get; set; }

        /// <summary>
        ///     Gets or sets the EnableDayLevelGranularityProcessUtilization data
        /// </summary>
        [Parameter]
        public bool? EnableDayLevelGranularityProcessUtilization { get; set; }

        /// <summary>
        ///     Gets or sets the Grooming Retention Days for Monitor Application Probe Logs
        /// </summary>
        [Parameter]
        [ValidateRange(0, 31)]
        public int? GroomApplicationProbeLogsRetentionDays { get; set; }

        /// <summary>
        ///     Gets or sets the EnableHourLevelGranularityProcessUtilization data
        /// </summary>
        [Parameter]
        public bool? EnableHourLevelGranularityProcessUtilization { get; set; }

        /// <summary>
        ///     Gets or sets the EnableMinLevelGranularityProcessUtilization data
        /// </summary>
        [Parameter]
        public bool? EnableMinLevelGranularityProcessUtilization { get; set; }

        /// <summary>
        ///     Gets or sets the Grooming Retention Days for Session auto reconnects data
        /// </summary>
        [Parameter]
        [ValidateRange(0, 91)]
        public int? GroomSessionAutoReconnectsRetentionDays { get; set; }

        /// <summary>
        ///     Gets or sets the DisableHypervisorMonitoring data
        /// </summary>
        [Parameter]
        public bool? DisableHypervisorMonitoring { get; set; }

        /// <summary>
        ///     Gets or sets the SendProcessDataToCASAndDatabase data
        /// </summary>
        [Parameter]
        public bool? SendProcessDataToCASAndDatabase { get; set; }

        /// <summary>
        ///     Gets or sets the SendProcessDataToCASAndSkipDatabase data
        /// </summary>
        [Parameter]
        public bool? SendProcessDataToCASAndSkipDatabase { get; set; }

        /// <summary>
        ///     Gets or sets the DisablePendoTrackEvents data
        /// </summary>
        [Parameter]
        public bool? DisablePendoTrackEvents { get; set; }

        /// <summary>
        ///     Gets or sets the EnableProcessDataLimitedMachines data
        /// </summary>
        [Parameter]
        public bool? EnableProcessDataLimitedMachines { get; set; }

        /// <summary>
        ///     Gets or sets the SessionRecordingDataProcessing data
        /// </summary>
        [Parameter]
        public bool? SessionRecordingDataProcessing { get; set; }
        
        /// <summary>
        ///     Gets or sets the GroomProcessDataLimitedMachinesRetentionDays data
        /// </summary>
        [Parameter]
        [ValidateRange(0, 366)]
        public int? GroomProcessDataLimitedMachinesRetentionDays { get; set; }
        
        /// <summary>
        ///     Gets or sets the ProcessDataLimitedMachinesCount data
        /// </summary>
        [Parameter]
        [ValidateRange(0, 100000)]
        public int? ProcessDataLimitedMachinesCount { get; set; }
        
        /// <summary>
        ///     Gets or sets the Grooming Retention Days for LHC Report data
        /// </summary>
        [Parameter]
        [ValidateRange(0, 366)]
        public int? GroomLhcReportRetentionDays { get; set; }

        /// <summary>
        ///     Gets or sets the Grooming Retention Days for Machine Power Action Log data
        /// </summary>
        [Parameter]
        [ValidateRange(0, 366)]
        public int? GroomMachinePowerActionLogRetentionDays { get; set; }

        /// <summary>
        ///     Gets or sets the Grooming Retention Days for MachineCostSavingsSummary_Hourly_ts data
        /// </summary>
        [Parameter]
        [ValidateRange(0, 366)]
        public int? GroomMachineCostSavingsSummaryHourlyRetentionDays { get; set; }

        /// <summary>
        ///     Gets or sets the Grooming Retention Days for MachineCostSavingsSummary_Daily_ts data
        /// </summary>
        [Parameter]
        [ValidateRange(0, 366)]
        public int? GroomMachineCostSavingsSummaryDailyRetentionDays { get; set; }

        /// <summary>
        ///     Gets or sets the Grooming Retention Days for MachineCostSavingsSummary_Monthly_ts data
        /// </summary>
        [Parameter]
        [ValidateRange(0, 1900)]
        public int? GroomMachineCostSavingsSummaryMonthlyRetentionDays { get; set; }

        /// <summary>
        ///     The Process method of the SetMonitorConfigurationCommand.
        /// </summary>
        /// <returns>ReturnCode value.</returns>
        protected override ReturnRecord Process()
        {
            // MonitorConfiguration is created only to read its property list. Its values are never
            // sent.
            var monitorConfiguration = new MonitorConfiguration();
            var monitorConfigurationProperties = monitorConfiguration.GetType().GetProperties();
            var cmdletProperties = GetType().GetProperties();

            var overrideSettings = new Dictionary<string, string>();
            // Cmdlet properties are copied by matching name, so a parameter only reaches the
            // service if MonitorConfiguration has a property of exactly the same name. Renaming
            // either side silently drops that setting, and cmdlet-base properties with matching
            // names would be sent too.
            foreach (var sourceProperty in cmdletProperties)
            {
                // Null means the caller did not supply the parameter, because every setting is
                // declared nullable. Omitted settings are left out of the dictionary, so the
                // service keeps their current values. A value of zero or false is still sent,
                // since only null is skipped.
                if (monitorConfigurationProperties.FirstOrDefault(prop => prop.Name == sourceProperty.Name) != null &&
                    sourceProperty.GetValue(this, null) != null)
                {
                    // Values are converted with the invariant culture so the service always
                    // receives the same text, whatever the host's locale. For example, an int of
                    // 1000 becomes "1000" with no group separator, and a bool true becomes "True".
                    overrideSettings[sourceProperty.Name] =
                        Convert.ToString(sourceProperty.GetValue(this, null), CultureInfo.InvariantCulture);
                }
            }

            // All supplied settings go in one call, together with the logging id. The service's
            // return code is the cmdlet's result, and nothing else is written to the pipeline.
            return Proxy.SetConfigurationSettings(overrideSettings, LoggingId);
        }
    }
}
