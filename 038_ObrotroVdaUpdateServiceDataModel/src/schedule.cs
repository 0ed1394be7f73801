namespace Obrotro.VdaUpdateService.DataModel
{
    using Obrotro.Fma.Sdk.SDKTools.Sdk.AutoGeneration;
    using Obrotro.Fma.Sdk.SDKTools.SdkDal.AutoGeneration;
    using System;
    using System.Runtime.Serialization;


    /// <summary>
    /// Schedules define Upgrade activities.
    /// </summary>
    [SdkDalGetterAttribute(
        // These attributes are for the data access layer to co-ordinate conditional fields.
        SqlFromClause = "VdaUpdateServiceSchema.Schedules AS sc")]
    [SdkObject(
        Name = "Schedule",
        NewOperationWanted = false,
        GetOperationWanted = true,
        GroupOperationWanted = false,
        SetOperationWanted = false,
        RenameOperationWanted = false,
        RemoveOperationWanted = false)]
    [DataContract]
    [KnownType(typeof(Guid))]
    [KnownType(typeof(EntityType))]
    [KnownType(typeof(DateTime))]
    [KnownType(typeof(ScheduleState))]
    public class Schedule
    {
        /// <summary>
        /// Uid of the catalog schedule
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        [SdkUniqueId]
        [SdkDalGetterFieldAttribute(SqlName = "sc.Uid", SqlType = "uniqueidentifier")]
        public Guid Uid { get; set; }

        /// <summary>
        /// Semi-colon seperated list uids of managed entity being upgraded this time. Usually, one or more Catalog Uids. But can also be a list of machine uuids.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        [SdkGetFilterableAttribute]
        [SdkOptionalForNew]
        [SdkDalGetterFieldAttribute(SqlName = "sc.EntityList", SqlType = "nvarchar(max)")]
        public string EntityList { get; set; }

        /// <summary>
        /// The type of entities contained in the EntityList upgraded by this schedule. i.e. Catalog Uids, if EntityType is EntityType.Catalog.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        [SdkGetFilterableAttribute]
        [SdkRequiredForNew]
        [SdkDalGetterFieldAttribute(SqlName = "sc.EntityType", SqlType = "int")]
        public EntityType EntityType { get; set; }

        /// <summary>
        /// Scheduled time for this upgrade.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        [SdkGetFilterableAttribute]
        [SdkRequiredForNew]
        [SdkDalGetterFieldAttribute(SqlName = "sc.ScheduledTime", SqlType = "datetime")]
        public DateTime ScheduledTime { get; set; }

        /// <summary>
        /// Duration in Hours within which the entire upgrade must complete.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        [SdkGetFilterableAttribute]
        [SdkRequiredForNew]
        [SdkDalGetterFieldAttribute(SqlName = "sc.DurationInHours", SqlType = "int")]
        public int DurationInHours { get; set; }

        /// <summary>
        /// Current state of this upgrade.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        [SdkGetFilterableAttribute]
        [SdkOptionalForNew]
        [SdkDalGetterFieldAttribute(SqlName = "sc.StateId", SqlType = "int")]
        public ScheduleState StateId { get; set; }

        /// <summary>
        /// Type of policy which need to be pushed
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        [SdkGetFilterableAttribute]
        [SdkRequiredForNew]
        [SdkDalGetterFieldAttribute(SqlName = "sc.ComponentType", SqlType = "int")]
        public ComponentType ComponentType { get; set; }

        /// <summary>
        /// Command to be executed on the machine.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        [SdkDalGetterFieldAttribute(SqlName = "sc.Command", SqlType = "nvarchar(max)", ConditionalUpon = "Optional component management schema")]
        [SdkOptionalForNew]
        public string Command { get; set; }

        /// <summary>
        /// Estimated time to download.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        [SdkDalGetterFieldAttribute(SqlName = "sc.DownloadTime", SqlType = "int")]
        public int DownloadTime { get; set; }

        /// <summary>
        /// Estimated total time the upgrade will take to complete
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        [SdkDalGetterFieldAttribute(SqlName = "sc.UpgradeCompletionTime", SqlType = "int")]
        public int UpgradeCompletionTime { get; set; }

        /// <summary>
        /// Total machines that are part of the upgrade
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        [SdkDalGetterFieldAttribute(SqlName = "sc.TotalMachines", SqlType = "int")]
        public int TotalMachines { get; set; }

        /// <summary>
        /// Indicates failure threshold for the update before failing
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        [SdkDalGetterFieldAttribute(SqlName = "sc.FailureThreshold", SqlType = "int", ConditionalUpon = "ExitOnError schema")]
        [SdkOptionalForNew]
        public int? FailureThreshold { get; set; }

        /// <summary>
        /// Number of cancellations received for the upgrade
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        [SdkDalGetterFieldAttribute(SqlName = "sc.CancellationCount", SqlType = "int")]
        public int CancellationCount { get; set; }

        /// <summary>
        /// Number of success responses received for the upgrade
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        [SdkDalGetterFieldAttribute(SqlName = "sc.SuccessCount", SqlType = "int")]
        public int SuccessCount { get; set; }

        /// <summary>
        /// Number of validation failures received for the upgrade
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        [SdkDalGetterFieldAttribute(SqlName = "sc.ValidationFailures", SqlType = "int")]
        public int ValidationFailures { get; set; }

        /// <summary>
        /// Number of upgrade failures received for the upgrade
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        [SdkDalGetterFieldAttribute(SqlName = "sc.UpgradeFailures", SqlType = "int")]
        public int UpgradeFailures { get; set; }

        /// <summary>
        /// Indicates number of machines that can be upgraded concurrently
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        [SdkDalGetterFieldAttribute(SqlName = "sc.ConcurrentUpgradeCount", SqlType = "int")]
        [SdkOptionalForNew]
        public int ConcurrentUpgradeCount { get; set; }

        /// <summary>
        /// Number of upgrades in progress
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        [SdkDalGetterFieldAttribute(SqlName = "sc.UpgradesInProgress", SqlType = "int")]
        public int UpgradesInProgress { get; set; }

        /// <summary>
        /// This schedule's last state change time. It corresponds to the time Created, QueryCancel, QueryStart, completion of Queries/Operations..etc.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        [SdkDalGetterFieldAttribute(SqlName = "sc.LastStateChange", SqlType = "datetime")]
        public DateTime LastStateChange { get; set; }

        /// <summary>
        /// Upgrade version for ECI.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        [SdkGetFilterableAttribute]
        [SdkRequiredForNew]
        [SdkDalGetterFieldAttribute(SqlName = "sc.UpgradeVersion", SqlType = "VdaUpdateServiceSchema.WindowsVersion")]
        public string UpgradeVersion { get; set; }


        /// <summary>
        /// VDA Workstation Package URI
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        [SdkDalGetterFieldAttribute(SqlName = "sc.VdaWorkstationPackageUri", SqlType = "nvarchar(max)", ConditionalUpon = "NetworkShareSupport schema")]
        [SdkOptionalForNew]
        public string VdaWorkstationPackageUri { get; set; }

        /// <summary>
        /// VDA Server Package URI
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        [SdkDalGetterFieldAttribute(SqlName = "sc.VdaServerPackageUri", SqlType = "nvarchar(max)", ConditionalUpon = "NetworkShareSupport schema")]
        [SdkOptionalForNew]
        public string VdaServerPackageUri { get; set; }
    }
}
