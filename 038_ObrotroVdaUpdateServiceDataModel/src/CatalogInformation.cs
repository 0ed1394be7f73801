namespace Obrotro.VdaUpdateService.DataModel
{
    using System;
    using System.Collections.Generic;


    /// <summary>
    /// Plain class with no DataContract or SDK attributes, so it has no table mapping and no
    /// management command of its own. Every member is public and serialized under its own name.
    /// </summary>
    public class CatalogComponent
    {
        public int CatalogUid { get; set; }

        public Guid CatalogUUID { get; set; }

        public string CatalogName { get; set; }

        /// <summary>
        /// This list has no initializer, so it stays null until a caller assigns it; callers should
        /// handle null as well as empty.
        /// </summary>
        public List<ComponentInfo> InstalledComponents { get; set; }

        public List<ComponentInfo> AvailableComponents { get; set; }

        /// <summary>
        /// Like the component lists, this starts out null rather than empty. A catalog with no
        /// features may carry either.
        /// </summary>
        public List<FeatureInfo> AvailableFeatures { get; set; }
    }

    /// <summary>
    /// ComponentId is the component's Guid, so compare components by it rather than by
    /// ComponentName.
    /// </summary>
    public class ComponentInfo
    {
        public Guid ComponentId { get; set; }

        public string ComponentName { get; set; }

        public string ComponentDescription { get; set; }

        /// <summary>
        /// Starts out null. A component that takes no parameters may have a null list or an empty
        /// one.
        /// </summary>
        public List<ParamInfo> ParamList { get; set; }
    }

    public class FeatureInfo
    {
        public Guid FeatureId { get; set; }

        public string FeatureName { get; set; }

        public string FeatureDescription { get; set; }
    }

    public class ParamInfo
    {
        public string ParameterName { get; set; }

        public Guid ParameterId { get; set; }

        public string ParameterDescription { get; set; }

        public string ParamType { get; set; }
    }

    /// <summary>
    /// Catalog-level view of upgrade state. The schedule fields describe only the most recent
    /// schedule, and ScheduledTimeInUtc is the default DateTime when no schedule has been recorded.
    /// </summary>
    public class CatalogInfo
    {
        // The unique ID of this catalog in the VUS SQL database. It has no meaning or validity outside of VUS.
        public int CatalogUid { get; set; }

        // The UUID of the catalog as specified in the AD Principal gathered from DAS
        public Guid CatalogUUID { get; set; }

        // Name of this catalog as per the AD Principal gathered from DAS
        public string CatalogName { get; set; }

        // The type of upgrade applicable for this catalog. This indicates which kind of upgrade (if any) the VDAs
        // in this catalog should perform.
        public UpgradeType UpgradeType { get; set; }

        // This the state of this catalog. This is not the state of each of the machines in the catalog, but rather
        // coarse-grained state based on the most recently requested Schedule
        public UpgradeState UpgradeState { get; set; }

        // If not null, then specifies the GUID of the most recently recorded Schedule. Use this to query for additional
        // information about the in-progress work (percentage of work done, etc.)
        public Guid? RecentSchedule { get; set; }

        // This is the state of the schedule, if any exist. It indicates if the upgrades specified by the schedule 
        // are waiting to be executed, are in-progress, completed, etc.
        public ScheduleState CurrentScheduleState { get; set; }

        // If non-zero, indicates the current count of in-progress upgrades, which are currently executing. i.e., they were
        // authorized by VUS, and have been released to start installing. This implies the targed machine has already been turned
        // on for upgrade.
        public int InProgressUpgrades { get; set; }

        // If non-zero, indicates the current count of failed upgrades, which did not complete.i.e., they were
        // authorized by VUS, and have been released to start installing. This implies the targed machine has already been turned
        // on for upgrade.
        public int FailedUpgrades { get; set; }

        // This is the ISO-8661 date-time when the upgrade is specified to begin, if such an upgrade exists & hasn't yet happened.
        public DateTime ScheduledTimeInUtc { get; set; }

        // The duration in hours for which the upgrade in progress should be allowed to continue instead of timing out.
        public int DurationInHours { get; set; }
    }

    /// <summary>
    /// Per-catalog progress of a schedule. The outcome counters are separate fields with nothing
    /// here tying them to TotalMachines, so do not assume they add up to it.
    /// </summary>
    public class CatalogScheduleInfo
    {
        public int CatalogUid { get; set; }

        public Guid CatalogUUID { get; set; }

        public string CatalogName { get; set; }

        public ScheduleState State { get; set; }

        public DateTime LastStateChangeInUtc { get; set; }

        /// <summary>
        /// Counts the machines in the schedule, not the machines in the catalog.
        /// </summary>
        public int TotalMachines { get; set; }

        public int SuccessfulUpgrades { get; set; }

        public int CancelledUpgrades { get; set; }

        public int WaitingToUpgrade { get; set; }

        /// <summary>
        /// Kept apart from FailedUpgrades, so a machine that failed the security check is not
        /// counted twice.
        /// </summary>
        public int SecurityCheckFailedUpgrades { get; set; }

        public int FailedUpgrades { get; set; }

        public int InProgressUpgrades { get; set; }

        // This is the ISO-8661 date-time when the upgrade is specified to begin, if such an upgrade exists & hasn't yet happened.
        public DateTime ScheduledTimeInUtc { get; set; }

        // The duration in hours for which the upgrade in progress should be allowed to continue instead of timing out.
        public int DurationInHours { get; set; }

        // Public upgrade version
        public string UpgradeVersion { get; set; }
    }

    /// <summary>
    /// Upgrade request for a single catalog. FailureThreshold and ConcurrencyLevel are non-nullable
    /// ints here, so an omitted value reads as zero.
    /// </summary>
    public class CatalogUpgrade
    {
        // The unique ID of this catalog in the VUS SQL database. It has no meaning or validity outside of VUS.
        public int CatalogUid { get; set; }

        // The UUID of the catalog as specified in the AD Principal gathered from DAS
        public Guid CatalogUUID { get; set; }

        // Name of this catalog as per the AD Principal gathered from DAS
        public string CatalogName { get; set; }

        /// <summary>
        /// The state of the schedule behind this upgrade, which is distinct from the catalog's
        /// UpgradeState.
        /// </summary>
        public ScheduleState State { get; set; }

        /// <summary>
        /// Stored in UTC, like the other time fields in these classes whose names end in InUtc.
        /// </summary>
        public DateTime LastStateChangeInUtc { get; set; }

        // This is the ISO-8661 date-time when the upgrade is specified to begin, if such an upgrade exists & hasn't yet happened.
        public DateTime ScheduledTimeInUtc { get; set; }

        // The duration in hours for which the upgrade in progress should be allowed to continue instead of timing out.
        public int DurationInHours { get; set; }

        // Number of machines that were allowed to upgrade in an unsucessful state before failing the upgrade
        public int FailureThreshold { get; set; }

        // Indicates number of machines that are allowed to upgrade concurrently at a given time.
        public int ConcurrencyLevel { get; set; }

        // VDA Source Package URI
        public string VdaWorkstationPackageUri { get; set; }

        // VDA Source Package URI
        public string VdaServerPackageUri { get; set; }

        // Upgrade version for this upgrade
        public string UpgradeVersion { get; set; }
    }

    /// <summary>
    /// Result of checking whether a catalog can be managed by VUS. When IsValid is false, Message
    /// carries the validation error.
    /// </summary>
    public class ConfirmVus
    {
        // The unique ID of this catalog in the VUS SQL database. It has no meaning or validity outside of VUS.
        public int CatalogUid { get; set; }

        // The UUID of the catalog as specified in the AD Principal gathered from DAS
        public Guid CatalogUUID { get; set; }

        // Name of this catalog as per the AD Principal gathered from DAS
        public string CatalogName { get; set; }

        // Indicate if the catalog is VUS - VDA managed
        public bool IsValid { get; set; }

        // Contains confirmation message and validation error message
        public string Message { get; set; }
    }
}
