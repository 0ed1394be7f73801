/*
 * Declares read-only record shapes whose attributes tie each property to a SQL column and type.
 * Catalog reads EntityUnits rows with EntityType 1, joined to their schedule; ComponentVersion
 * reads ComponentVersions; EntityUnit reads EntityUnits. Each SdkObject attribute sets only
 * GetOperationWanted to true, and SdkGetFilterable marks the properties offered for filtering.
 * Every member is a DataMember with EmitDefaultValue false, so zero, null and enum values equal to
 * 0 are left out when serialized. CompVersion is a plain type-and-version pair outside this
 * mapping.
 */
using Obrotro.Fma.Sdk.SDKTools.Sdk.AutoGeneration;
using Obrotro.Fma.Sdk.SDKTools.SdkDal.AutoGeneration;
using System;
using System.Runtime.Serialization;

namespace Obrotro.VdaUpdateService.DataModel
{
    /// <summary>
    /// The left outer join keeps rows that have no matching schedule, and their S columns come back
    /// null. Every S-backed property is nullable so it can hold that null. The extra WHERE text
    /// restricts results to EntityType 1.
    /// </summary>
    [SdkDalGetter(
        SqlFromClause =
            "VdaUpdateServiceSchema.EntityUnits C LEFT OUTER JOIN VdaUpdateServiceSchema.Schedules S ON C.RecentSchedule = S.Uid ",
        SqlWhereClauseExtra = "C.EntityType = 1")]
    [SdkObject(Name = "Catalog", NewOperationWanted = false, GetOperationWanted = true,
        GroupOperationWanted = false, SetOperationWanted = false, RenameOperationWanted = false,
        RemoveOperationWanted = false)]
    [DataContract]
    [KnownType(typeof (Guid))]
    [KnownType(typeof (EntityType))]
    [KnownType(typeof (DateTime))]
    [KnownType(typeof (UpgradeState))]
    [KnownType(typeof (UpgradeType))]
    [KnownType(typeof (ScheduleState))]
    [KnownType(typeof (SessionSupport))]
    [KnownType(typeof (ProvisioningType))]
    public class Catalog
    {
        /// <summary>
        /// Because EmitDefaultValue is false, a Uid of 0 is omitted from the serialized form rather
        /// than written as 0. The same holds for the non-nullable enums below when their value is
        /// 0.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        [SdkDalGetterField(SqlName = "C.EntityUid", SqlType = "int")]
        [SdkGetFilterable]
        public int Uid { get; set; }

        [DataMember(EmitDefaultValue = false)]
        [SdkDalGetterField(SqlName = "C.EntityUUID", SqlType = "uniqueidentifier")]
        [SdkGetFilterable]
        public Guid Uuid { get; set; }

        [DataMember(EmitDefaultValue = false)]
        [SdkDalGetterField(SqlName = "C.EntityName", SqlType = "nvarchar(max)")]
        [SdkGetFilterable]
        public string Name { get; set; }

        [DataMember(EmitDefaultValue = false)]
        [SdkDalGetterField(SqlName = "C.UpgradeType", SqlType = "int")]
        [SdkGetFilterable]
        public UpgradeType UpgradeType { get; set; }

        [DataMember(EmitDefaultValue = false)]
        [SdkDalGetterField(SqlName = "C.UpgradeState", SqlType = "int")]
        [SdkGetFilterable]
        public UpgradeState UpgradeState { get; set; }

        /// <summary>
        /// ConditionalUpon ties this column to a named schema feature. The property is nullable, so
        /// null stays distinct from every enum value.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        [SdkDalGetterField(SqlName = "C.SessionSupport", ConditionalUpon = "SessionSupport feature in schema",
            SqlType = "int")]
        [SdkGetFilterable]
        public SessionSupport? SessionSupport { get; set; }

        [DataMember(EmitDefaultValue = false)]
        [SdkDalGetterField(SqlName = "C.ProvisioningType", ConditionalUpon = "DNSName and ProvType feature in schema",
            SqlType = "int")]
        [SdkGetFilterable]
        public ProvisioningType? ProvisioningType { get; set; }

        /// <summary>
        /// Comes from the joined schedule row. Like the other S columns, it reads null when
        /// RecentSchedule matches no schedule.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        [SdkDalGetterField(SqlName = "S.ScheduledTime", SqlType = "datetime")]
        public DateTime? ScheduledTimeInUtc { get; set; }

        [DataMember(EmitDefaultValue = false)]
        [SdkDalGetterField(SqlName = "S.DurationInHours", SqlType = "int")]
        public int? DurationInHours { get; set; }

        [DataMember(EmitDefaultValue = false)]
        [SdkDalGetterField(SqlName = "S.StateId", SqlType = "int")]
        [SdkGetFilterable]
        public ScheduleState? StateId { get; set; }

        /// <summary>
        /// TotalMachines and the counters that follow come straight from the schedule row; nothing
        /// here derives them or checks them against each other.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        [SdkDalGetterField(SqlName = "S.TotalMachines", SqlType="int")]
        public int? TotalMachines { get; set; }

        [DataMember(EmitDefaultValue = false)]
        [SdkDalGetterField(SqlName = "S.CancellationCount", SqlType="int")]
        public int? CancelledUpgrades { get; set; }

        [DataMember(EmitDefaultValue = false)]
        [SdkDalGetterField(SqlName = "S.SuccessCount", SqlType="int")]
        public int? SuccessfulUpgrades { get; set; }

        [DataMember(EmitDefaultValue = false)]
        [SdkDalGetterField(SqlName = "S.ValidationFailures", SqlType="int")]
        public int? SecurityCheckFailedUpgrades { get; set; }

        [DataMember(EmitDefaultValue = false)]
        [SdkDalGetterField(SqlName = "S.UpgradeFailures", SqlType="int")]
        public int? FailedUpgrades { get; set; }

        [DataMember(EmitDefaultValue = false)]
        [SdkDalGetterField(SqlName = "S.ConcurrentUpgradeCount", SqlType="int")]
        public int? MaxConcurrentUpgrades { get; set; }

        /// <summary>
        /// This is the only Catalog column tied to the ExitOnError schema feature.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        [SdkDalGetterField(SqlName = "S.FailureThreshold", ConditionalUpon = "ExitOnError schema", SqlType="int")]
        public int? FailureThreshold { get; set; }

        [DataMember(EmitDefaultValue = false)]
        [SdkDalGetterField(SqlName = "S.UpgradesInProgress", SqlType="int")]
        public int? InProgressUpgrades { get; set; }

        [DataMember(EmitDefaultValue = false)]
        [SdkDalGetterField(SqlName = "S.LastStateChange",SqlType="datetime")]
        public DateTime? LastStateChangeInUtc { get; set; }

        /// <summary>
        /// Mapped from the schema's own WindowsVersion SQL type but exposed as a plain string.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        [SdkDalGetterField(SqlName = "S.UpgradeVersion", SqlType = "VdaUpdateServiceSchema.WindowsVersion")]
        [SdkGetFilterable]
        [SdkRequiredForNew]
        public string UpgradeVersion { get; set; }

        /// <summary>
        /// Both package URIs depend on the NetworkShareSupport schema feature and are read as
        /// nvarchar(max) text.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        [SdkDalGetterField(SqlName = "S.VdaWorkstationPackageUri", SqlType = "nvarchar(max)", ConditionalUpon = "NetworkShareSupport schema")]
        public string VdaWorkstationPackageUri { get; set; }

        [DataMember(EmitDefaultValue = false)]
        [SdkDalGetterField(SqlName = "S.VdaServerPackageUri", SqlType = "nvarchar(max)", ConditionalUpon = "NetworkShareSupport schema")]
        public string VdaServerPackageUri { get; set; }
    }

    /// <summary>
    /// A plain pair of component type and version with no data-contract or SQL attributes. It has
    /// no parameterless constructor, so both values must be supplied together.
    /// </summary>
    public class CompVersion
    {
        public ComponentType ComponentType { get; set; }
        public string Version { get; set; }

        public CompVersion(ComponentType compType, string ver)
        {
            ComponentType = compType;
            Version = ver;
        }
    }

    /// <summary>
    /// Reads one row per ComponentVersions record through the alias cv. No WHERE clause is added,
    /// so only the filterable properties narrow the result.
    /// </summary>
    [SdkDalGetter(SqlFromClause = "VdaUpdateServiceSchema.ComponentVersions AS cv")]
    [SdkObject(Name = "ComponentVersion", NewOperationWanted = false, GetOperationWanted = true,
        GroupOperationWanted = false, SetOperationWanted = false, RenameOperationWanted = false,
        RemoveOperationWanted = false)]
    [DataContract]
    [KnownType(typeof (Guid))]
    public class ComponentVersion
    {
        /// <summary>
        /// Uid here is a GUID marked SdkUniqueId, whereas Catalog identifies a row by an int Uid
        /// and a separate Uuid.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        [SdkDalGetterField(SqlName = "cv.Uid", SqlType = "uniqueidentifier")]
        [SdkUniqueId]
        public Guid Uid { get; set; }

        [DataMember(EmitDefaultValue = false)]
        [SdkDalGetterField(SqlName = "cv.MachineId", SqlType = "uniqueidentifier")]
        [SdkRequiredForNew]
        [SdkGetFilterable]
        public Guid MachineId { get; set; }

        [DataMember(EmitDefaultValue = false)]
        [SdkDalGetterField(SqlName = "cv.ComponentType", SqlType = "int")]
        [SdkRequiredForNew]
        [SdkGetFilterable]
        public ComponentType ComponentType { get; set; }

        /// <summary>
        /// Version uses the schema's SoftwareInfo SQL type, unlike the WindowsVersion type of
        /// Catalog.UpgradeVersion, though both surface as strings.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        [SdkDalGetterField(SqlName = "cv.Version", SqlType = "VdaUpdateServiceSchema.SoftwareInfo")]
        [SdkRequiredForNew]
        [SdkGetFilterable]
        public string Version { get; set; }
    }

    /// <summary>
    /// Unlike Catalog, no EntityType condition or schedule join is applied. Rows of every entity
    /// type appear, and schedules are referenced only through RecentSchedule.
    /// </summary>
    [SdkDalGetter(SqlFromClause = "VdaUpdateServiceSchema.EntityUnits AS eu")]
    [SdkObject(Name = "EntityUnit", NewOperationWanted = false, GetOperationWanted = true,
        GroupOperationWanted = false, SetOperationWanted = false, RenameOperationWanted = false,
        RemoveOperationWanted = false)]
    [DataContract]
    [KnownType(typeof (Guid))]
    [KnownType(typeof (UpgradeState))]
    [KnownType(typeof (UpgradeType))]
    [KnownType(typeof (SessionSupport))]
    [KnownType(typeof (ProvisioningType))]
    public class EntityUnit
    {
        [DataMember(EmitDefaultValue = false)]
        [SdkDalGetterField(SqlName = "eu.Uid", SqlType = "uniqueidentifier")]
        [SdkUniqueId]
        public Guid Uid { get; set; }

        /// <summary>
        /// EntityUid and EntityUUID read the same EntityUnits columns that Catalog exposes as Uid
        /// and Uuid.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        [SdkDalGetterField(SqlName = "eu.EntityUid", SqlType = "int")]
        [SdkRequiredForNew]
        [SdkGetFilterable]
        public int EntityUid { get; set; }

        [DataMember(EmitDefaultValue = false)]
        [SdkDalGetterField(SqlName = "eu.EntityUUID", SqlType = "uniqueidentifier")]
        [SdkRequiredForNew]
        [SdkGetFilterable]
        public Guid EntityUUID { get; set; }

        /// <summary>
        /// EntitySID and LastUpgradeCheck below share the same ConditionalUpon text, so both depend
        /// on one schema feature.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        [SdkDalGetterField(SqlName = "eu.EntitySID", ConditionalUpon = "Add SID to EntityUnits DB", SqlType = "nvarchar(max)")]
        [SdkOptionalForNew]
        [SdkGetFilterable]
        public string EntitySID { get; set; }

        [DataMember(EmitDefaultValue = false)]
        [SdkDalGetterField(SqlName = "eu.EntityName", SqlType="nvarchar(max)")]
        [SdkRequiredForNew]
        [SdkGetFilterable]
        public string EntityName { get; set; }

        [DataMember(EmitDefaultValue = false)]
        [SdkDalGetterField(SqlName = "eu.EntityType", SqlType="int")]
        [SdkRequiredForNew]
        [SdkGetFilterable]
        public EntityType EntityType { get; set; }

        /// <summary>
        /// Nullable, so a row with no ParentUUID reads null and is omitted when serialized.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        [SdkDalGetterField(SqlName = "eu.ParentUUID", SqlType="uniqueidentifier")]
        [SdkOptionalForNew]
        [SdkGetFilterable]
        public Guid? ParentUUID { get; set; }

        /// <summary>
        /// Non-nullable, so an UpgradeType of 0 is omitted on serialization just like an unset one.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        [SdkDalGetterField(SqlName = "eu.UpgradeType", SqlType="int")]
        [SdkOptionalForNew]
        [SdkGetFilterable]
        public UpgradeType UpgradeType { get; set; }

        [DataMember(EmitDefaultValue = false)]
        [SdkDalGetterField(SqlName = "eu.UpgradeState", SqlType="int")]
        [SdkOptionalForNew]
        [SdkGetFilterable]
        public UpgradeState UpgradeState { get; set; }

        /// <summary>
        /// Holds the schedule Uid that Catalog joins on through C.RecentSchedule = S.Uid; null
        /// means no schedule row matches.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        [SdkDalGetterField(SqlName = "eu.RecentSchedule", SqlType="uniqueidentifier")]
        [SdkGetFilterable]
        public Guid? RecentSchedule { get; set; }

        /// <summary>
        /// Component types are kept as one text value rather than a list, and their format is not
        /// parsed here.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        [SdkDalGetterField(SqlName = "eu.InstalledComponentsTypes",ConditionalUpon = "Optional component management schema", SqlType="nvarchar")]
        [SdkGetFilterable]
        public string InstalledComponentsTypes { get; set; }

        [DataMember(EmitDefaultValue = false)]
        [SdkDalGetterField(SqlName = "eu.SessionSupport", ConditionalUpon = "SessionSupport feature in schema", SqlType="int")]
        [SdkOptionalForNew]
        [SdkGetFilterable]
        public SessionSupport? SessionSupport { get; set; }

        /// <summary>
        /// Shares the DNSName and ProvType condition with ProvisioningType below and with
        /// Catalog.ProvisioningType.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        [SdkDalGetterField(SqlName = "eu.DNSName",ConditionalUpon = "DNSName and ProvType feature in schema", SqlType="nvarchar(max)")]
        [SdkOptionalForNew]
        [SdkGetFilterable]
        public string DNSName { get; set; }

        [DataMember(EmitDefaultValue = false)]
        [SdkDalGetterField(SqlName = "eu.ProvisioningType", ConditionalUpon = "DNSName and ProvType feature in schema", SqlType="int")]
        [SdkOptionalForNew]
        [SdkGetFilterable]
        public ProvisioningType? ProvisioningType { get; set; }

        [DataMember(EmitDefaultValue = false)]
        [SdkDalGetterField(SqlName = "eu.LastUpgradeCheck",ConditionalUpon = "Add SID to EntityUnits DB", SqlType="datetime")]
        [SdkOptionalForNew]
        [SdkGetFilterable]
        public DateTime? LastUpgradeCheck { get; set; }
    }
}
