/*
 * Holds capability names, both as string constants and as fixed read-only lists. The static
 * constructor fills each list once, before the class is first used, and wraps it in a
 * ReadOnlyCollection, so callers can read the lists but not change them.
 */
namespace Obrotro.Host.Logic
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    public static class Capabilities
    {
        /// <summary>
        /// Declared as IList but holds ReadOnlyCollection instances, so Add, Remove or index
        /// assignment through this interface throws NotSupportedException.
        /// </summary>
        public static readonly IList<string> BruinAddedCapabilities;
        public static readonly IList<string> CorkAddedCapabilities;
        public static readonly IList<string> IbizaAddedCapabilities;
        public static readonly IList<string> JasperAddedCapabilities;
        /// <summary>
        /// Constants are copied into calling assemblies at compile time, so callers must be rebuilt
        /// to see a new value. Most values equal the constant's name, but the four names ending in
        /// Capability drop that suffix from their value.
        /// </summary>
        public const string ParameterizedNewHostingUnit = "ParameterizedNewHostingUnit";
        public const string StorageTypeAsTierName = "StorageTypeAsTierName";
        public const string ExtendedPluginTypes = "ExtendedPluginTypes";
        public const string ParameterizedNewHypervisorExtendedConnection = "ParameterizedNewHypervisorExtendedConnection";
        public const string ParameterizedSetHypervisorConnection = "ParameterizedSetHypervisorConnection";
        public const string ParameterizedSetHostingUnit = "ParameterizedSetHostingUnit";
        public const string ConfigurationObjectCapabilities = "ConfigurationObjectCapabilities";
        public const string PublicProvisioningSdkCapability = "PublicProvisioningSdk";
        public const string ZonesSupportCapability = "ZonesSupport";
        public const string SslThumbprintSdkCapability = "SslThumbprintSdk";
        public const string ConnectionCapabilityAutoRefresh = "ConnectionCapabilityAutoRefresh";
        public const string FeatureToggle = "FeatureToggle";
        public const string HypervisorLocalizedStrings = "HypervisorLocalizedStrings";
        public const string TemporaryStorageCapability = "TemporaryStorage";
        public const string HypervisorConnectionScopeConfigurationLogging = "HypervisorConnectionScopeConfigurationLogging";
        public static readonly IList<string> MerlinAddedCapabilities;
        public static readonly IList<string> TP8132PublicProvisioningSdkAddedCapabilities;
        public static readonly IList<string> ConnectionCapabilityAutoRefreshAddedCapabilities;

        static Capabilities()
        {
            // Each list is built in a local and only its read-only wrapper is stored, so no other
            // reference can change the contents.
            List<string> corkAdded = new List<string>();
            corkAdded.Add("LocalStorageCaching");
            CorkAddedCapabilities = new ReadOnlyCollection<string>(corkAdded);
            List<string> ibizaAdded = new List<string>();
            ibizaAdded.Add("PersonalvDiskStorage");
            IbizaAddedCapabilities = new ReadOnlyCollection<string>(ibizaAdded);
            // The Jasper and Merlin lists hold two entries each; every other list holds one.
            List<string> jasperAdded = new List<string>();
            jasperAdded.Add("DelegatedAdministration");
            jasperAdded.Add("ConfigurationLogging");
            JasperAddedCapabilities = new ReadOnlyCollection<string>(jasperAdded);
            List<string> bruinAdded = new List<string>();
            bruinAdded.Add("VirtualGpu ");
            BruinAddedCapabilities = new ReadOnlyCollection<string>(bruinAdded);
            List<string> merlinAdded = new List<string>();
            merlinAdded.Add("SecurityGroup");
            merlinAdded.Add("CloudProvisioning");
            MerlinAddedCapabilities = new ReadOnlyCollection<string>(merlinAdded);
            List<string> publicProvisioningSdkAdded = new List<string>();
            // Holds the same text as PublicProvisioningSdkCapability, and autoRefreshAdded holds the same
            // text as ConnectionCapabilityAutoRefresh, so the constants and list entries compare
            // equal.
            publicProvisioningSdkAdded.Add("PublicProvisioningSdk");
            TP8132PublicProvisioningSdkAddedCapabilities = new ReadOnlyCollection<string>(publicProvisioningSdkAdded);
            List<string> autoRefreshAdded = new List<string>();
            autoRefreshAdded.Add("ConnectionCapabilityAutoRefresh");
            ConnectionCapabilityAutoRefreshAddedCapabilities = new ReadOnlyCollection<string>(autoRefreshAdded);
        }
    }
}
