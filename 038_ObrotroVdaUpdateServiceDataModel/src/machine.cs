namespace Obrotro.VdaUpdateService.DataModel
{
    using Obrotro.Fma.Sdk.SDKTools.Sdk.AutoGeneration;
    using Obrotro.Fma.Sdk.SDKTools.SdkDal.AutoGeneration;
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// A Machine is the actual VM/MCS disk/physical machine that makes up Machine catalog.
    /// </summary>
    [SdkDalGetterAttribute(
        // These attributes are for the data access layer to co-ordinate conditional fields.
        SqlFromClause = "VdaUpdateServiceSchema.EntityUnits M INNER JOIN VdaUpdateServiceSchema.EntityUnits C ON M.ParentUUID = C.Uid" +
        " LEFT OUTER JOIN VdaUpdateServiceSchema.MachineSchedules S ON M.RecentSchedule = S.Uid ",
        SqlWhereClauseExtra = "M.EntityType = 0 AND C.EntityType = 1")]
    [SdkObject(
        Name = "Machine",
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
    [KnownType(typeof(UpgradeState))]
    [KnownType(typeof(UpgradeType))]
    [KnownType(typeof(MachineScheduleState))]
    [KnownType(typeof(SessionSupport))]
    [KnownType(typeof(ProvisioningType))]
    public class Machine
    {
        /// <summary>
        /// UID of Machine in VUS database.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        [SdkGetFilterableAttribute]
        [SdkDalGetterFieldAttribute(SqlName = "M.EntityUid", SqlType = "int")]
        public int MachineUid { get; set; }

        /// <summary>
        /// UUID of Machine in VUS Database.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        [SdkGetFilterableAttribute]
        [SdkDalGetterFieldAttribute(SqlName = "M.EntityUUID", SqlType = "uniqueidentifier")]
        public Guid MachineUuid { get; set; }

        /// <summary>
        /// Security identifier of the machine.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        [SdkGetFilterableAttribute]
        [SdkOptionalForNew]
        [SdkDalGetterFieldAttribute(SqlName = "M.EntitySID", SqlType = "nvarchar(max)", ConditionalUpon = "Add SID to EntityUnits DB")]
        public string EntitySID { get; set; }

        /// <summary>
        /// Name of the machine as reported by AD lookup
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        [SdkGetFilterableAttribute]
        [SdkDalGetterFieldAttribute(SqlName = "M.EntityName", SqlType = "nvarchar(max)")]
        public string MachineName { get; set; }

        /// <summary>
        /// Name of the Catalog this machine belongs to.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        [SdkGetFilterableAttribute]
        [SdkDalGetterFieldAttribute(SqlName = "C.EntityName", SqlType = "nvarchar(max)")]
        public string CatalogName { get; set; }

        /// <summary>
        /// Type of upgrade that needs to be performed on this machine.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        [SdkGetFilterableAttribute]
        [SdkDalGetterFieldAttribute(SqlName = "M.UpgradeType", SqlType = "int")]
        public UpgradeType UpgradeType { get; set; }

        /// <summary>
        /// Upgrade state of this machine.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        [SdkGetFilterableAttribute]
        [SdkDalGetterFieldAttribute(SqlName = "M.UpgradeState", SqlType = "int")]
        public UpgradeState UpgradeState { get; set; }

        /// <summary>
        /// Session support of the machine.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        [SdkGetFilterableAttribute]
        [SdkDalGetterFieldAttribute(SqlName = "M.SessionSupport", SqlType = "int", ConditionalUpon="SessionSupport feature in schema")]
        public SessionSupport? SessionSupport { get; set; }

        /// <summary>
        /// Machine's DNS Name.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        [SdkGetFilterableAttribute]
        [SdkDalGetterFieldAttribute(SqlName = "M.DNSName", SqlType = "nvarchar(max)", ConditionalUpon="DNSName and ProvType feature in schema")]
        public string DNSName { get; set; }

        /// <summary>
        /// Gets or sets the provisioning type of the machine (instantiated/non-instantiated).
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        [SdkGetFilterableAttribute]
        [SdkDalGetterFieldAttribute(SqlName = "M.ProvisioningType", SqlType = "int", ConditionalUpon="DNSName and ProvType feature in schema")]
        public ProvisioningType? ProvisioningType { get; set; }

        /// <summary>
        /// State of the machine as per currently in-progress schedule. 
        /// Null if none are in progress. 
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        [SdkGetFilterableAttribute]
        [SdkDalGetterFieldAttribute(SqlName = "S.StateId", SqlType = "int")]
        public MachineScheduleState? StateId { get; set; }

        /// <summary>
        /// Latest status that this machine has reported.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        [SdkDalGetterFieldAttribute(SqlName = "S.StatusMessage", SqlType = "nvarchar(max)")]
        public string StatusMessage { get; set; }

        /// <summary>
        /// Time in UTC that the machine update state changed.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        [SdkDalGetterFieldAttribute(SqlName = "S.LastStateChange", SqlType = "datetime")]
        public DateTime? LastStateChange { get; set; }

        /// <summary>
        /// Time that the machine schedule will commence.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        [SdkDalGetterFieldAttribute(SqlName = "S.ScheduledTime", SqlType = "datetime")]
        public DateTime? ScheduledTime { get; set; }

        /// <summary>
        /// Duration in hours, which is used along with scheduled time the machine update activity to begin.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        [SdkDalGetterFieldAttribute(SqlName = "S.DurationInHours", SqlType = "int")]
        public int? DurationInHours { get; set; }

        /// <summary>
        /// Gets or sets the upgrade version for ECI.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        [SdkDalGetterFieldAttribute(SqlName = "S.UpgradeVersion", SqlType = "VdaUpdateServiceSchema.WindowsVersion")]
        public string UpgradeVersion { get; set; }

        /// <summary>
        /// UTC time of last checkup.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        [SdkGetFilterableAttribute]
        [SdkOptionalForNew]
        [SdkDalGetterFieldAttribute(SqlName = "M.LastUpgradeCheck", SqlType = "datetime", ConditionalUpon = "Add SID to EntityUnits DB")]
        public DateTime? LastUpgradeCheck { get; set; }
    }
}
