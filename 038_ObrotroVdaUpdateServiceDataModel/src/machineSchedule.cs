namespace Obrotro.VdaUpdateService.DataModel
{
    using Obrotro.Fma.Sdk.SDKTools.Sdk.AutoGeneration;
    using Obrotro.Fma.Sdk.SDKTools.SdkDal.AutoGeneration;
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// MachineSchedule contains information about Machines status during upgrades.
    /// </summary>
    [SdkDalGetterAttribute(
        // These attributes are for the data access layer to co-ordinate conditional fields.
        SqlFromClause = "VdaUpdateServiceSchema.MachineSchedules AS ms")]
    [SdkObject(
        Name = "MachineSchedule",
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
    [KnownType(typeof(MachineScheduleState))]
    public class MachineSchedule
    {
        /// <summary>
        /// Unique identifier of the machine schedule.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        [SdkUniqueId]
        [SdkDalGetterFieldAttribute(SqlName = "ms.Uid", SqlType = "uniqueidentifier")]
        public Guid Uid { get; set; }

        /// <summary>
        /// ID of the machine (Usually the UUID of the machine).
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        [SdkGetFilterableAttribute]
        [SdkRequiredForNew]
        [SdkDalGetterFieldAttribute(SqlName = "ms.EntityId", SqlType = "uniqueidentifier")]
        public Guid EntityId { get; set; }

        /// <summary>
        /// UID of the Upgrade
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        [SdkGetFilterableAttribute]
        [SdkRequiredForNew]
        [SdkDalGetterFieldAttribute(SqlName = "ms.ScheduleId", SqlType = "uniqueidentifier")]
        public Guid ScheduleId { get; set; }

        /// <summary>
        /// ComponentType of the schedule. Whether VDA or Global Policy
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        [SdkGetFilterableAttribute]
        [SdkRequiredForNew]
        [SdkDalGetterFieldAttribute(SqlName = "ms.ComponentType", SqlType = "int")]
        public ComponentType ComponentType { get; set; }

        /// <summary>
        /// Indicates state of the upgrade
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        [SdkGetFilterableAttribute]
        [SdkOptionalForNew]
        [SdkDalGetterFieldAttribute(SqlName = "ms.StateId", SqlType = "int")]
        public MachineScheduleState StateId { get; set; }

        /// <summary>
        /// Command to be executed on the machine.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        [SdkDalGetterFieldAttribute(SqlName = "ms.Command", SqlType = "nvarchar(max)", ConditionalUpon = "Optional component management schema")]
        [SdkOptionalForNew]
        public string Command { get; set; }

        /// <summary>
        /// Status message during update.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        [SdkDalGetterFieldAttribute(SqlName = "ms.StatusMessage", SqlType = "nvarchar(max)")]
        public string StatusMessage { get; set; }

        /// <summary>
        /// Estimated timespan to download.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        [SdkDalGetterFieldAttribute(SqlName = "ms.DownloadTime", SqlType = "int")]
        public int DownloadTime { get; set; }

        /// <summary>
        /// Estimated timespan to finish the update completely.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        [SdkDalGetterFieldAttribute(SqlName = "ms.UpgradeCompletionTime", SqlType = "int")]
        public int UpgradeCompletionTime { get; set; }

        /// <summary>
        /// Time of the last recorded state change.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        [SdkDalGetterFieldAttribute(SqlName = "ms.LastStateChange", SqlType = "datetime")]
        public DateTime LastStateChange { get; set; }

        /// <summary>
        /// Time at which update began/will begin on the machine.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        [SdkRequiredForNew]
        [SdkDalGetterFieldAttribute(SqlName = "ms.ScheduledTime", SqlType = "datetime")]
        public DateTime ScheduledTime { get; set; }

        /// <summary>
        /// Time frame of the duration in Hours.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        [SdkRequiredForNew]
        [SdkDalGetterFieldAttribute(SqlName = "ms.DurationInHours", SqlType = "int")]
        public int DurationInHours { get; set; }

        /// <summary>
        /// Upgrade version for ECI.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        [SdkGetFilterableAttribute]		
        [SdkRequiredForNew]
        [SdkDalGetterFieldAttribute(SqlName = "ms.UpgradeVersion", SqlType = "VdaUpdateServiceSchema.WindowsVersion")]
        public string UpgradeVersion {get; set; }
    }
}
