/*
 * Holds the capability names that machine creation code compares against the strings a service
 * reports, as constants, plus fixed read-only lists that group some of those names. The set-scheme
 * path fetches the reported strings with GetServiceAddedCapability and searches them for one of
 * these constants, so each constant's text must match the service's exactly, case included.
 * Nothing here can change after type initialization.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Obrotro.Xaxd.Build;

[assembly: ObviNexAssembly]

namespace Obrotro.MachineCreation.Logic
{
    public static class Capabilities
    {
        public const string ParameterizedNewScheme = "ParameterizedNewScheme";
        public const string CheckFeatureToggleEnabled = "CheckFeatureToggleEnabled";

        public const string ParameterizedPublishImage = "ParameterizedPublishImage";
        public const string ParameterizedNewVM = "ParameterizedNewVM";
        public const string ParameterizedResetVMDisk = "ParameterizedResetVMDisk";

        public const string ApplicationScanningCapability = "ApplicationScanning";
        public const string VgpuCapability = "VirtualGpu";
        public const string ResetAdministratorPasswordCapability = "ResetAdministratorPasswords";

        public const string FastImageUpdateCapability = "FastImageUpdate";

        public const string ParameterizedSetScheme = "ParameterizedSetScheme";

        public const string WriteBackCacheCapability = "WriteBackCache";

        public const string PublicProvisioningSdkCapability = "PublicProvisioningSdk";

        public const string Workflow4Capability = "Workflow4";

        public const string FeatureToggle = "FeatureToggle";

        public const string FullDiskClone = "FullDiskClone";

        public const string CatalogSizeHinting = "CatalogSizeHinting";

        public const string WriteBackCacheDiskIndexTracking = "WriteBackCacheDiskIndexTracking";

        /// <summary>
        /// ProcessInternal calls SetProvisioningSchemeWithValidationFailures only when the reported
        /// capabilities contain this string; otherwise a dry run stops with UnsupportedByServer and
        /// a real run uses SetProvisioningSchemeParameterized.
        /// </summary>
        public const string SetSchemeWithValidationFailures = "SetSchemeWithValidationFailures";
        public const string CreateProvSchemeOnFailure = "CreateProvSchemeOnFailure";
        public const string RemoveProvSchemeLongRunningTask = "RemoveProvSchemeLongRunningTask";

        /// <summary>
        /// Each list wraps a new List in a ReadOnlyCollection, so callers holding the IList cannot
        /// add or remove entries; such calls throw NotSupportedException.
        /// </summary>
        public static readonly IList<string> IbizaAddedCapabilities = new ReadOnlyCollection<string>(new List<string>()
        {
            "PersonalvDiskStorage"
        });

        public static readonly IList<string> ExcaliburAddedCapabilities = new ReadOnlyCollection<string>(new List<string>()
        {
            "DelegatedAdministration",
            "ConfigurationLogging"
        });

        /// <summary>
        /// Where a list reuses a constant from above, the list and the constant share one spelling;
        /// entries written as literals, like those in the two lists before this one, have no
        /// constant of their own.
        /// </summary>
        public static readonly IList<string> BruinAddedCapabilities = new ReadOnlyCollection<string>(new List<string>()
        {
            VgpuCapability,
            ResetAdministratorPasswordCapability
        });

        public static readonly IList<string> MerlinAddedCapabilities = new ReadOnlyCollection<string>(new List<string>()
        {
            "CloudProvisioning",
            ApplicationScanningCapability
        });

        public static readonly IList<string> TP4760ImageDeploymentAddedCapabilities = new ReadOnlyCollection<string>(new List<string>()
        {
            FastImageUpdateCapability
        });

        public static readonly IList<string> TP8132PublicProvisioningSdkAddedCapabilities = new ReadOnlyCollection<string>(new List<string>()
        {
            PublicProvisioningSdkCapability
        });

        public static readonly IList<string> Workflow4AddedCapabilities = new ReadOnlyCollection<string>(new List<string>()
        {
            Workflow4Capability
        });

        public static readonly IList<string> XA12357FullCloneCapabilities = new ReadOnlyCollection<string>(new List<string>()
        {
            FullDiskClone
        });
    }
}
