/*
 * Collects the names of environment variables, registry keys and values, and app.config keys used
 * to configure a service, plus two numeric defaults. Some uppercase names are read with
 * Environment.GetEnvironmentVariable: SERVICE_STARTUP by StartupEnvSettings.Get and
 * VIRTUAL_SITE_SETTINGS by VirtualSiteRegistrySettings.Get. The StartupRetry names serve both as
 * keys inside SERVICE_STARTUP and as app.config keys.
 */
namespace Obrotro.Fma.Sdk.ServiceCommon.Settings
{
    public static class SettingsConstants
    {
        public const string VirtualSiteProviderTypeName = "VirtualSiteProviderType";
        public const string VirtualSiteProviderTypeEnv = "VIRTUAL_SITE_PROVIDER";
        public const string AllowSiteAutoEnrollment = "AllowSiteAutoEnrollment";
        public const string AllowSiteAutoEnrollmentEnv = "SITE_AUTO_ENROLLED";
        public const string SelfConfiguration = "SelfConfiguration";
        public const string SelfConfigurationEnv = "SELF_CONFIGURATION";
        public const string XenAppEssentials = "XenAppEssentials";
        public const string CdfAutoLog = "CDF_AUTO_LOG";
        public const string VirtualSiteManagerMode = "VirtualSiteManagerMode";
        public const string VirtualSiteManagerModeEnv = "VIRTUAL_SITE_MGR_MODE";
        public const string IsLayoutContainer = "IsLayout";
        public const string Port = "PORT";
        public const string HttpRouterPort = "HTTP_ROUTER_PORT";
        public const string HttpRouterTlsPort = "HTTP_ROUTER_TLS_PORT";
        public const string MinThreadPoolThreads = "MIN_THREAD_POOL_THREADS";
        public const string HostPort = "HOST_PORT";
        public const string HostPortBinding = "HostPortBindings";
        public const string DdcHostNames = "DDC_HOST_NAMES";
        public const string DdcHostNamesSids = "DDC_HOST_NAMES_SIDS";
        public const string HostAddress = "HOST_ADDRESS";
        /// <summary>
        /// This is the same value name that VirtualSiteRegistrySettings.ParseFromRegistry reads
        /// from the Config key, but that method spells it out as a literal instead of using this
        /// constant.
        /// </summary>
        public const string ServicePoolIdValue = "ServicePoolId";
        public const string ObviNexTrustSettingEnv = "OBVINEX_TRUST_SETTINGS";
        public const string VirtualSiteSettingsEnv = "VIRTUAL_SITE_SETTINGS";
        public const string ServiceRegistrySettingEnv = "SERVICE_REGISTRY_SETTINGS";
        public const string ServiceDiscoverySettingEnv = "SERVICE_DISCOVERY_SETTINGS";
        public const string IdentityRegistryKey = "SOFTWARE\\Obrotro\\Identity\\Cws";
        /// <summary>
        /// This is the same path as DataStoreConstants.ConfigKey,
        /// ServiceRegistryConstants.ConfigKey and the literal in
        /// VirtualSiteRegistrySettings.ParseFromRegistry; changing one does not change the others.
        /// </summary>
        public const string ConfigKey = "SOFTWARE\\Obrotro\\Config";
        public const string RoutingTemplateUriValue = "RoutingTemplateUri";
        public const string CustomerElement = "/[customer]";
        /// <summary>
        /// Read by StartupEnvSettings.Get. Its value uses the comma-separated Name=value form that
        /// StartupEnvSettings.Parse expects.
        /// </summary>
        public const string TrustServiceStartupEnv = "SERVICE_STARTUP";
        public const string StartupRetryPeriodStartMaxMsName = "StartupRetryPeriodStartMaxMs";
        /// <summary>
        /// 10000 ms, that is 10 seconds, used when neither SERVICE_STARTUP nor app.config supplies
        /// a parsable value.
        /// </summary>
        public const int StartupRetryPeriodStartMaxMsDefault = 10000;
        public const string StartupRetryPeriodLimitMsName = "StartupRetryPeriodLimitMs";
        /// <summary>
        /// 600000 ms, that is 10 minutes, the fallback hard limit.
        /// </summary>
        public const int StartupRetryPeriodLimitMsDefault = 600000;
        public const string ServiceReaperSettingsEnv = "SERVICE_REAPER_SETTINGS";
        public const string InactivityUntilFailureSeconds = "InactivityUntilFailureSeconds";
        public const string InactivityUntilReapingSeconds = "InactivityUntilReapingSeconds";
        public const string ServiceReapingEnabled = "ServiceReapingEnabled";
        public const string TLSCertificatePathEnv = "TLS_CERTIFICATE_PATH";
        public const string TlsEnabled = "TLS_ENABLED";
        public const string GctServiceUrlValue = "GctServiceUrl";
        public const string InstanceGuidValue = "InstanceGuid";
        public const string RootOfTrustUrlValue = "RootOfTrustUrl";
        public const string DtsPort = "DTS_PORT";
        public const string ServiceConfigurationDataRefreshIntervalSecs = "ServiceConfigurationDataRefreshIntervalSecs";
    }
}
