using System;
using System.IO;
using System.Reflection;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Utilities;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Obrotro.Xaxd.Utilities;
using Obrotro.Monitor.Sdk.Resources;
using Obrotro.Xaxd.Build;
using System.Runtime.Serialization;


namespace Obrotro.Monitor.Sdk
{
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.Monitor.Model.Apm")]
    public class MonitorProbeConfiguration {
		[System.Runtime.Serialization.DataMemberAttribute()]
		public System.Nullable<System.DateTime> ExecutionEndTime { get; set; }
		[System.Runtime.Serialization.DataMemberAttribute()]
		public System.Nullable<int> Id { get; set; }
		[System.Runtime.Serialization.DataMemberAttribute()]
		public System.Nullable<int> RepetitionInterval { get; set; }
		[System.Runtime.Serialization.DataMemberAttribute()]
		public System.Nullable<int> DaysOfWeek { get; set; }
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string Name { get; set; }
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string EmailAddress { get; set; }
		[System.Runtime.Serialization.DataMemberAttribute()]
		public System.DateTime ExecutionTime { get; set; }
		[System.Runtime.Serialization.DataMemberAttribute()]
		public System.Guid[] ApplicationIds { get; set; }
		[System.Runtime.Serialization.DataMemberAttribute()]
		public int[] EndPointIds { get; set; }
    }
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.Monitor.Model.Apm")]
    public class MonitorEndPointStatus {
		[System.Runtime.Serialization.DataMemberAttribute()] 
		public System.Nullable<int> Id { get; set; }
		[System.Runtime.Serialization.DataMemberAttribute()]
		public System.DateTime LastActivity { get; set; }
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string Name { get; set; }
		[System.Runtime.Serialization.DataMemberAttribute()]
		public System.Nullable<int> TimezoneOffset { get; set; }
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string Version { get; set; }
    }   
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.Monitor.Model.Apm")]
    public class MonitorProbeResult {
		[System.Runtime.Serialization.DataMemberAttribute()] 
		public System.Guid ApplicationId { get; set; }
		[System.Runtime.Serialization.DataMemberAttribute()]
		public int EndPointId { get; set; }
		[System.Runtime.Serialization.DataMemberAttribute()]
		public bool FinalResult { get; set; }
		[System.Runtime.Serialization.DataMemberAttribute()]
		public bool PendingSessionMapping { get; set; }
		[System.Runtime.Serialization.DataMemberAttribute()]
		public System.DateTime ProbeStartTime { get; set; }
		[System.Runtime.Serialization.DataMemberAttribute()]
		public int RuleId { get; set; }
		[System.Runtime.Serialization.DataMemberAttribute()]
		public MonitorStageResult[] StageResults { get; set; }
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string UserName { get; set; }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.Monitor.DataModel", Name = "MonitorConfiguration")]
    public class MonitorConfiguration {
        [DataMember]
        public bool CollectHotfixDataEnabled { get; set; }
		[DataMember]
		public bool DataCollectionEnabled { get; set; }
        [DataMember]
        public bool DetailedSqlOutputEnabled { get; set; }
        [DataMember]
        public bool DisableHypervisorMonitoring { get; set; }
        [DataMember]
        public bool DisablePendoTrackEvents { get; set; }
        [DataMember]
        public int DismissHypervisorAlertsRetentionDays { get; set; }
        [DataMember]
        public bool EnableDayLevelGranularityProcessUtilization { get; set; }
        [DataMember]
        public bool EnableHourLevelGranularityProcessUtilization { get; set; }
        [DataMember]
        public bool EnableMinLevelGranularityProcessUtilization { get; set; }
        [DataMember]
        public bool EnableProcessDataLimitedMachines { get; set; }
        [DataMember]
        public int FullPollStartHour { get; set; }
        [DataMember]
        public int GroomApplicationErrorsRetentionDays { get; set; }
        [DataMember]
        public int GroomApplicationFaultsRetentionDays { get; set; }
        [DataMember]
        public int GroomApplicationInstanceRetentionDays { get; set; }
        [DataMember]
        public int GroomApplicationProbeLogsRetentionDays { get; set; }
        [DataMember]
        public int GroomDeletedRetentionDays { get; set; }
        [DataMember]
        public int GroomFailuresRetentionDays { get; set; }
        [DataMember]
        public int GroomHourlyRetentionDays { get; set; }
        [DataMember]
        public int GroomLhcReportRetentionDays { get; set; }
        [DataMember]
        public int GroomLoadIndexesRetentionDays { get; set; }
        [DataMember]
        public int GroomMachineCostSavingsSummaryDailyRetentionDays { get; set; }
        [DataMember]
        public int GroomMachineCostSavingsSummaryHourlyRetentionDays { get; set; }
        [DataMember]
        public int GroomMachineCostSavingsSummaryMonthlyRetentionDays { get; set; }
        [DataMember]
        public int GroomMachineHotfixLogRetentionDays { get; set; }
        [DataMember]
        public int GroomMachineMetricDataRetentionDays { get; set; }
        [DataMember]
        public int GroomMachineMetricDaySummaryDataRetentionDays { get; set; }
        [DataMember]
        public int GroomMachinePowerActionLogRetentionDays { get; set; }
        [DataMember]
        public int GroomMinuteRetentionDays { get; set; }
        [DataMember]
        public int GroomNotificationLogRetentionDays { get; set; }
        [DataMember]
        public int GroomProcessDataLimitedMachinesRetentionDays { get; set; }
        [DataMember]
        public int GroomProcessUsageDayDataRetentionDays { get; set; }
        [DataMember]
        public int GroomProcessUsageHourDataRetentionDays { get; set; }
        [DataMember]
        public int GroomResourceUsageDayDataRetentionDays { get; set; }
        [DataMember]
        public int GroomResourceUsageHourDataRetentionDays { get; set; }
        [DataMember]
        public int GroomResourceUsageMinuteDataRetentionDays { get; set; }
        [DataMember]
        public int GroomResourceUsageRawDataRetentionDays { get; set; }
        [DataMember]
        public int GroomSessionAutoReconnectsRetentionDays { get; set; }
        [DataMember]
        public int GroomSessionMetricsDataRetentionDays { get; set; }
        [DataMember]
        public int GroomSessionsRetentionDays { get; set; }
        [DataMember]
        public int GroomStartHour { get; set; }
        [DataMember]
        public int GroomStartMinuteOffsetEarliest { get; set; }
        [DataMember]
        public int GroomStartMinuteOffsetLatest { get; set; }
        [DataMember]
        public int GroomSummariesRetentionDays { get; set; }
        [DataMember]
        public int MonitorQueryTimeoutSeconds { get; set; }
        [DataMember]
        public int ProcessDataLimitedMachinesCount { get; set; }
        [DataMember]
        public int ResolutionPollTimeHours { get; set; }
        [DataMember]
        public bool SendProcessDataToCASAndDatabase { get; set; }
        [DataMember]
        public bool SendProcessDataToCASAndSkipDatabase { get; set; }
        [DataMember]
        public bool SessionRecordingDataProcessing { get; set; }
        [DataMember]
        public int SyncDataToCasStartHour { get; set; }
        [DataMember]
        public int SyncPollTimeHours { get; set; }
    }
 
    public sealed class Constants : IConstants
    {

        private static readonly Lazy<Constants> _instance = new Lazy<Constants>(() =>
        {
            AssemblyResolver.AddSearchPath(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
            return new Constants();
        });

        private Constants()
        {
            this.ServiceType = "Monitor";
            this.EndpointAddress = "Obrotro/Monitor/v1";
            this.Log = new LogSourceModule("MonitorSnapIn", "95DD05F5-66ED-D12A-5082-7C0052E8D54F").WithTraceContext();
            this.StatusCodes = new global::Obrotro.Fma.Sdk.CommonCmdlets.StatusCodes("MonitorStatus", global::Obrotro.Monitor.Sdk.Resources.Resources.ResourceManager, global::Obrotro.Monitor.Sdk.Resources.Resources.Culture);
            this.ServiceName = "Monitor";
        }

        public string ServiceType { get; private set; }

        public string EndpointAddress { get; private set; }

        public IFmaLog Log { get; private set; }

        public StatusCodes StatusCodes { get; private set; }

        public string ServiceName { get; }

        public static Constants Instance
        {
            get { return _instance.Value; }
        }
    }
}
