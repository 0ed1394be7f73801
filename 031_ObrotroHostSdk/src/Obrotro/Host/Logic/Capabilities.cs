namespace Obrotro.Host.Logic
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    /// <summary>
    /// Capability names the hosting service can report, plus the lists of capabilities each release
    /// added. Each list is wrapped read-only so callers cannot change the shared static instances.
    /// </summary>
    public static class Capabilities
    {
        public static readonly IList<string> BruinAddedCapabilities;
        public static readonly IList<string> CorkAddedCapabilities;
        public static readonly IList<string> IbizaAddedCapabilities;
        public static readonly IList<string> JasperAddedCapabilities;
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

        /// <summary>
        /// Every list is built once here, before the first use of any static member, and never
        /// changes afterwards.
        /// </summary>
        static Capabilities()
        {
            List<string> list1 = new List<string>();
            list1.Add("LocalStorageCaching");
            CorkAddedCapabilities = new ReadOnlyCollection<string>(list1);
            List<string> list2 = new List<string>();
            list2.Add("PersonalvDiskStorage");
            IbizaAddedCapabilities = new ReadOnlyCollection<string>(list2);
            List<string> list3 = new List<string>();
            list3.Add("DelegatedAdministration");
            list3.Add("ConfigurationLogging");
            JasperAddedCapabilities = new ReadOnlyCollection<string>(list3);
            List<string> list4 = new List<string>();
            // The entry keeps its trailing space, so an exact string comparison against
            // "VirtualGpu" will not match it.
            list4.Add("VirtualGpu ");
            BruinAddedCapabilities = new ReadOnlyCollection<string>(list4);
            List<string> list5 = new List<string>();
            list5.Add("SecurityGroup");
            list5.Add("CloudProvisioning");
            MerlinAddedCapabilities = new ReadOnlyCollection<string>(list5);
            List<string> list6 = new List<string>();
            // Holds the same text as PublicProvisioningSdkCapability, and list7 holds the same
            // text as ConnectionCapabilityAutoRefresh, so the constants and list entries compare
            // equal.
            list6.Add("PublicProvisioningSdk");
            TP8132PublicProvisioningSdkAddedCapabilities = new ReadOnlyCollection<string>(list6);
            List<string> list7 = new List<string>();
            list7.Add("ConnectionCapabilityAutoRefresh");
            ConnectionCapabilityAutoRefreshAddedCapabilities = new ReadOnlyCollection<string>(list7);
        }
    }
}
