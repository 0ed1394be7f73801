namespace Obrotro.CloudServices.ServiceRuntime.Configuration
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Newtonsoft.Json;

    /// <summary>
    /// ServiceConfiguration information from the config file, implemented as a singleton.
    /// </summary>
    public sealed class ServiceConfiguration
    {
        private static readonly object _constructLock = new object();
        private static readonly object _apiServiceContextLock = new object();
        /// <summary>
        /// Volatile, so the double-checked lock in Instance publishes a fully built object.
        /// </summary>
        private static volatile ServiceConfiguration _serviceConfigurationInstance;

        /// <summary>
        /// Null means not yet read; it is filled on the first call and kept until
        /// ResetIsGlobalRequestInjectionEnabled.
        /// </summary>
        private static bool? _globalRequestInjectionEnabled = null;

        private Type _serviceConfigurationResolverType;
        private IServiceConfiguration _resolver;

        private string _serviceName;

        /// <summary>
        /// Cached for the life of the process; ResetResolver does not clear it.
        /// </summary>
        private static string _serviceDeploymentEvent;

        /// <summary>
        /// Gets the singleton.
        /// </summary>
        public static ServiceConfiguration Instance
        {
            get
            {
                if (_serviceConfigurationInstance == null)
                {
                    lock (_constructLock)
                    {
                        if (_serviceConfigurationInstance == null)
                        {
                            _serviceConfigurationInstance = new ServiceConfiguration();
                        }
                    }
                }

                return _serviceConfigurationInstance;
            }
        }

        /// <summary>
        /// Gets or sets the way to construct a ServiceConfiguration. This must be set on application startup.
        /// </summary>
        public Type ServiceConfigurationResolverType
        {
            get
            {
                return _serviceConfigurationResolverType;
            }

            set
            {
                // The resolver type must implement IServiceConfiguration; null clears it.
                if ((value != null) && !value.GetInterfaces().Contains(typeof(IServiceConfiguration)))
                {
                    throw new ArgumentException("Type doesn't implements IServiceConfiguration");
                }

                _serviceConfigurationResolverType = value;
            }
        }

        /// <summary>
        /// Gets the ServiceConfiguration instance used to apply the settings.
        /// </summary>
        public IServiceConfiguration Resolver
        {
            get
            {
                // Returns null, rather than throwing, when no resolver type is set. Every getter
                // then falls back to null or its default value.
                return _resolver ?? InitServiceConfigurationResolver();
            }
        }

        /// <summary>
        /// Reset the resolver, this is needed when the application changed at runtime.
        /// </summary>
        public void ResetResolver()
        {
            _resolver = null;
            // The cached service name is cleared too, so it is read again from the new resolver.
            _serviceName = null;
        }

        private IServiceConfiguration InitServiceConfigurationResolver()
        {
            if (ServiceConfigurationResolverType == null)
            {
                // A missing resolver type is allowed here. Settings then come back as null or
                // their defaults.
                return null;
            }

            _resolver = Activator.CreateInstance(ServiceConfigurationResolverType) as IServiceConfiguration;

            return _resolver;
        }

        /// <summary>
        /// Get a lock to enable thread safe loading of the API specific global service context
        /// </summary>
        /// <returns>A reference to the global lock object instance used to load server service context</returns>
        public object GetServiceContextLock()
        {
            return _apiServiceContextLock;
        }

        // --------------------------------------------------
        // Service Name and Service Key.
        // --------------------------------------------------

        /// <summary>
        /// Get the service that this resource provider is.
        /// </summary>
        /// <returns>The service name.</returns>
        public string GetServiceName()
        {
            // Reading Resolver first creates the resolver if needed, so _resolver is set before
            // use. An empty name is read again on every call.
            if (string.IsNullOrEmpty(_serviceName) && Resolver != null)
            {
                _serviceName = _resolver.GetServiceName();
            }

            return _serviceName;
        }

        /// <summary>
        /// Get the settings value. Implementing class object will handle thread safety if any.
        /// </summary>
        /// <param name="name">Name of the config file key value pair.</param>
        /// <param name="configurationSection">Name of the configuration section to search in.</param>
        /// <returns>The config value associated with the name, or null if key is not found.</returns>
        public string GetSetting(string name, string configurationSection = null)
        {
            return Resolver?.GetSetting(name, configurationSection);
        }

        // --------------------------------------------------
        // Common service settings.
        // --------------------------------------------------

        /// <summary>
        /// Get the service key.
        /// </summary>
        /// <returns>The service key or empty string if the service name is not known.</returns>
        public string GetServiceKey()
        {
            string serviceKey = string.Empty;
            string service = GetServiceName();

            if (!string.IsNullOrEmpty(service))
            {
                // The key is looked up under the setting name
                // "Obrotro.{service}.Authorization.ServiceKey".
                serviceKey = GetServiceKey(service);
            }

            return serviceKey;
        }

        /// <summary>
        /// Static convenience to get the service key.
        /// </summary>
        /// <param name="service">Service name.</param>
        /// <returns>The service key or null if the configuration named Obrotro.{service}.Authorization.ServiceKey is not found.</returns>
        public static string GetServiceKey(string service)
        {
            return ServiceConfiguration.Instance.GetSetting($"Obrotro.{service}.Authorization.ServiceKey");
        }

        /// <summary>
        /// Get the service key signing algorithm, if any.
        /// </summary>
        /// <returns>The service key signing algorithm.</returns>
        public string GetServiceKeySigningAlgorithm()
        {
            return ServiceConfiguration.Instance.GetSetting("Obrotro.WorkspaceServices.Security.ServiceKeySigningAlgorithm");
        }

        /// <summary>
        /// Get the fault injection support, if any.
        /// </summary>
        /// <returns>Gets the fault injection support.</returns>
        public static bool FaultInjectionSupport()
        {
            return Instance.GetSetting("Obrotro.WorkspaceServices.FaultInjectionSupport", defaultValue: false);
        }

        /// <summary>
        /// Get the deployment event to use when logging all messages.
        /// </summary>
        /// <returns>The deployment event, null if not found.</returns>
        public static string GetServiceDeploymentEvent()
        {
            if (_serviceDeploymentEvent != null)
            {
                return _serviceDeploymentEvent;
            }

            // A missing setting is passed on as an empty string; deserializing that yields null,
            // which becomes an empty cached value.
            Dictionary<string, string> deploymentInstanceData = JsonConvert.DeserializeObject<Dictionary<string, string>>(Instance.GetSetting("Obrotro.CloudServices.Logging.DeploymentEvent") ?? string.Empty);
            // {"region":"x","slot":"1"} becomes "region=x slot=1". Null values become empty after
            // the '='.
            _serviceDeploymentEvent = deploymentInstanceData == null ? string.Empty : string.Join(" ", deploymentInstanceData.Select(a => a.Key + "=" + (a.Value ?? string.Empty)));
            return _serviceDeploymentEvent;
        }

        // --------------------------------------------------
        // Service Settings - Environment.
        // --------------------------------------------------

        /// <summary>
        /// Get the Azure Environment name.
        /// </summary>
        /// <returns>Gets the Azure Environment name.</returns>
        public static string GetAzureEnvironmentName()
        {
            return ServiceConfiguration.Instance.GetSetting<string>("Obrotro.WorkspaceServices.AzureEnvironmentName", "AzureCloud");
        }

        /// <summary>
        /// Get the Obrotro Cloud Environment name.
        /// </summary>
        /// <returns>Gets the Obrotro Cloud Environment name.</returns>
        public static string GetObviNexEnvironmentName()
        {
            return ServiceConfiguration.Instance.GetSetting("ObviNexEnvironmentName");
        }

        // --------------------------------------------------
        // Service Settings - Mail client.
        // --------------------------------------------------

        /// <summary>
        /// Get the mail client api user name.
        /// </summary>
        /// <returns>Gets the mail client api user name.</returns>
        public static string GetMailClientApiUser()
        {
            return ServiceConfiguration.Instance.GetSetting("Obrotro.WorkspaceServices.MailClient.ApiUser");
        }

        /// <summary>
        /// Get the mail client api key name.
        /// </summary>
        /// <returns>Gets the mail client api key name.</returns>
        public static string GetMailClientApiKey()
        {
            return ServiceConfiguration.Instance.GetSetting("Obrotro.WorkspaceServices.MailClient.ApiKey");
        }

        /// <summary>
        /// Get the mail client from email.
        /// </summary>
        /// <returns>Gets the mail from email name.</returns>
        public static string GetMailClientFromEmail()
        {
            return ServiceConfiguration.Instance.GetSetting("Obrotro.WorkspaceServices.MailClient.FromEmail");
        }

        /// <summary>
        /// Get the mail client from display name.
        /// </summary>
        /// <returns>Gets the mail client from display name.</returns>
        public static string GetMailClientFromDisplayName()
        {
            return ServiceConfiguration.Instance.GetSetting("Obrotro.WorkspaceServices.MailClient.FromDisplayName");
        }

        /// <summary>
        /// Get the notifications from email.
        /// </summary>
        /// <returns>Gets the notifications from email.</returns>
        public static string GetMailClientNotificationsFromEmail()
        {
            return ServiceConfiguration.Instance.GetSetting("Obrotro.WorkspaceServices.MailClient.FromEmail");
        }

        /// <summary>
        /// Get the notifications from display name.
        /// </summary>
        /// <returns>Gets the notifications from display name.</returns>
        public static string GetMailClientNotificationFromDisplayName()
        {
            return ServiceConfiguration.Instance.GetSetting("Obrotro.WorkspaceServices.MailClient.FromDisplayName");
        }

        // --------------------------------------------------
        // Service Settings - Redis database.
        // --------------------------------------------------

        /// <summary>
        /// Get the Redis database.
        /// </summary>
        /// <returns>Gets the Redis database.</returns>
        public static string GetRedisDatabase()
        {
            return ServiceConfiguration.Instance.GetSetting("Obrotro.WorkspaceServices.RedisClient.RedisDatabase");
        }
        
        /// <summary>
        /// Get the Redis Session database.
        /// </summary>
        /// <returns>Gets the Redis Session database.</returns>
        public static string GetRedisSessionDatabase()
        {
            return ServiceConfiguration.Instance.GetSetting("Obrotro.WorkspaceServices.RedisClient.RedisSessionDatabase");
        }

        /// <summary>
        /// Get the Redis endpoint.
        /// </summary>
        /// <returns>Gets the Redis endpoint.</returns>
        public static string GetRedisEndpoint()
        {
            return ServiceConfiguration.Instance.GetSetting("Obrotro.WorkspaceServices.RedisClient.RedisEndpoint");
        }

        /// <summary>
        /// Get the Redis password.
        /// </summary>
        /// <returns>Gets the Redis password.</returns>
        public static string GetRedisPassword()
        {
            return ServiceConfiguration.Instance.GetSetting("Obrotro.WorkspaceServices.RedisClient.RedisPassword");
        }

        /// <summary>
        /// Get the Redis default expiration.
        /// </summary>
        /// <returns>Gets the Redis default expiration.</returns>
        public static string GetRedisDefaultExpiration()
        {
            return ServiceConfiguration.Instance.GetSetting("Obrotro.WorkspaceServices.RedisClient.RedisDefaultExpiration");
        }

        /// <summary>
        /// Get the Redis connection retry interval.
        /// </summary>
        /// <returns>Gets the Redis connection retry interval.</returns>
        public static string GetRedisConnectInterval()
        {
            return ServiceConfiguration.Instance.GetSetting("Obrotro.WorkspaceServices.RedisClient.RedisConnectInterval");
        }

        /// <summary>
        /// Get the Redis connection timeout.
        /// </summary>
        /// <returns>Gets the Redis connection timeout.</returns>
        public static string GetRedisConnectTimeout()
        {
            return ServiceConfiguration.Instance.GetSetting("Obrotro.WorkspaceServices.RedisClient.RedisConnectTimeout");
        }

        /// <summary>
        /// Get the Redis async timeout.
        /// </summary>
        /// <returns>Gets the the Redis async timeout.</returns>
        public static string GetRedisAsyncTimeout()
        {
            return ServiceConfiguration.Instance.GetSetting("Obrotro.WorkspaceServices.RedisClient.RedisAsyncTimeout");
        }

        /// <summary>
        /// Get the Redis sync timeout.
        /// </summary>
        /// <returns>Gets the the Redis sync timeout.</returns>
        public static string GetRedisSyncTimeout()
        {
            return ServiceConfiguration.Instance.GetSetting("Obrotro.WorkspaceServices.RedisClient.RedisSyncTimeout");
        }

        // --------------------------------------------------
        // Service Settings - Geos.
        // --------------------------------------------------

        /// <summary>
        /// Get if Geo is enabled, this is a feature flag to turn on Geo behavior globally on.
        /// </summary>
        /// <returns>True if enabled, false otherwise.</returns>
        public static bool GetGeoIsEnabled()
        {
            return Instance.GetSetting("Obrotro.Geos.IsEnabled", false);
        }

        /// <summary>
        /// Get the Geo identification of the current geo the server is running in.
        /// </summary>
        /// <returns>Geo name enum.</returns>
        public static string GetLocalGeo()
        {
            return Instance.GetSetting("Obrotro.Geos.Local");
        }

        /// <summary>
        /// Get if the Onboarding service should support multi-geo or not.
        /// </summary>
        /// <returns>True if enabled, false otherwise.</returns>
        public static bool GetOnboardingMultiGeoSupportEnabled()
        {
            return Instance.GetSetting("Obrotro.Geos.OnboardingMutliGeoSupportEnabled", false);
        }

        /// <summary>
        /// Gets the Geo identification of the so-called global geo.
        /// </summary>
        /// <returns>Geo name enum.</returns>
        public static string GetGlobalGeo()
        {
            return Instance.GetSetting("Obrotro.Geos.Global");
        }

        /// <summary>
        /// Gets the list of Geo identifications supported.
        /// </summary>
        /// <returns>List of Geo enums.</returns>
        public static string[] GetSupportedGeos()
        {
            // Comma-separated, with empty entries dropped. Returns an empty array when the geo
            // feature is off, whatever the list says.
            string[] geos = GetGeoIsEnabled() ? (Instance.GetSetting("Obrotro.Geos.SupportedList") ?? string.Empty).Split(
                new[] { ',' },
                StringSplitOptions.RemoveEmptyEntries) : new string[0];

            // Sorted, so callers see a stable order whatever order the list is written in.
            return geos.OrderBy(a => a).ToArray();
        }

        /// <summary>
        /// Gets the Geo Console url for each geo.
        /// </summary>
        /// <remarks>
        /// Does not include the local geo.
        /// </remarks>
        /// <returns>Mapping of geo name to Obrotro.Geos.{0}.ConsoleUrl configuration.</returns>
        public static IReadOnlyDictionary<string, string> GetGeoConsoleUrls()
        {
            return GetPerGeoSetting("Obrotro.Geos.{0}.ConsoleUrl");
        }

        /// <summary>
        /// Gets the Geo service uri template for each geo.
        /// </summary>
        /// <remarks>
        /// Does not include the local geo.
        /// </remarks>
        /// <returns>Mapping of geo name to Obrotro.Geos.{0}.ServiceUriTemplate configuration.</returns>
        public static IReadOnlyDictionary<string, string> GetGeoServiceUriTemplates()
        {
            return GetPerGeoSetting("Obrotro.Geos.{0}.ServiceUriTemplate");
        }

        /// <summary>
        /// Gets the value of the RootContextFilterEnabled config setting.
        /// </summary>
        /// <returns>True if the setting value was "True" else false.</returns>
        public static bool GetRootContextFilterEnabled()
        {
            return Instance.GetSetting("Obrotro.Geos.RootContextFilterEnabled", false);
        }

        /// <summary>
        /// Gets the value of the RouteDataMatchFilterEnabled config setting.
        /// </summary>
        /// <returns>The setting value, or true if the setting is missing.</returns>
        public static bool GetRouteDataMatchFilterEnabled()
        {
            return Instance.GetSetting("Obrotro.WorkspaceServices.Security.RouteDataMatchFilterEnabled", true);
        }

        private static IReadOnlyDictionary<string, string> GetPerGeoSetting(string perGeoSetting)
        {
            string localGeo = GetLocalGeo();
            string[] geos = GetSupportedGeos();

            Dictionary<string, string> urlByGeo = new Dictionary<string, string>();
            if (GetGeoIsEnabled())
            {
                // The local geo is skipped, ignoring case. A geo listed twice makes ToDictionary
                // throw. Missing per-geo settings map to null.
                urlByGeo = geos.Where(s => !string.Equals(localGeo, s, StringComparison.OrdinalIgnoreCase))
                    .ToDictionary(s => s, s => Instance.GetSetting(string.Format(perGeoSetting, s)));
            }

            // An empty map when geo is disabled.
            return urlByGeo;
        }

        // --------------------------------------------------
        // Service Settings - Global service.
        // --------------------------------------------------

        /// <summary>
        /// Gets the a per-geo Geo service uri template string for the special global geo.
        /// </summary>
        /// <returns>Gets the global outbound uri template without the placeholder values expanded; if global is not supported null is returned.</returns>
        public static string GetGlobalServiceUriTemplate()
        {
            // With "Global" as the global geo, this reads
            // "Obrotro.Geos.Global.ServiceUriTemplate". The result is null when either setting is
            // missing.
            return Instance.GetSetting(string.Format("Obrotro.Geos.{0}.ServiceUriTemplate", GetGlobalGeo()));
        }

        /// <summary>
        /// Gets the isGlobalRequestInjectionEnabled configuration value.
        /// </summary>
        /// <returns>True if global requests should be injected into API responses, otherwise false.</returns>
        public static bool GetIsGlobalRequestInjectionEnabled()
        {
            if (_globalRequestInjectionEnabled == null)
            {
                // Read once per process; later setting changes need
                // ResetIsGlobalRequestInjectionEnabled.
                _globalRequestInjectionEnabled = Instance.GetSetting("Obrotro.Geos.IsGlobalRequestInjectionEnabled", false);
            }

            return _globalRequestInjectionEnabled.Value;
        }

        /// <summary>
        /// Reset the is global request injection cached value.
        /// </summary>
        internal static void ResetIsGlobalRequestInjectionEnabled()
        {
            _globalRequestInjectionEnabled = null;
        }
        
        // --------------------------------------------------
        // Service Settings - Security.
        // --------------------------------------------------

        /// <summary>
        /// Get input validation level.
        /// </summary>
        /// <returns>The minimum level to process during input validation.</returns>
        public static string GetInputValidationLevel()
        {
            return ServiceConfiguration.Instance.GetSetting("Obrotro.WorkspaceServices.Input.Validation.Level");
        }

        /// <summary>
        /// Get output validation level.
        /// </summary>
        /// <returns>The minimum level to process during output validation.</returns>
        public static string GetOutputValidationLevel()
        {
            return ServiceConfiguration.Instance.GetSetting("Obrotro.WorkspaceServices.Output.Validation.Level");
        }

        // --------------------------------------------------
        // Service Settings.
        // --------------------------------------------------

        /// <summary>
        /// Gets the config value associated with the name.
        /// If the value is missing, returns the default value.
        /// </summary>
        /// <typeparam name="T">Value type.</typeparam>
        /// <param name="settingName">Name of the config file key value pair.</param>
        /// <param name="defaultValue">Default value if key is not found or on error. Not used if not provided.</param>
        /// <returns>The config value associated with the name, or the default value if key is not found.</returns>
        public T GetSetting<T>(string settingName, T defaultValue = default(T))
        {
            // With no resolver the default is returned; otherwise the resolver decides what a
            // missing key yields.
            return Resolver != null ? _resolver.GetSetting(settingName, defaultValue) : defaultValue;
        }

        /// <summary>
        /// Get ReturPendingOnboardingCode, legacy from Onboarding service, may go away.
        /// </summary>
        /// <returns>The config value associated with the name, or false if key is not found.</returns>
        public static bool GetReturnPendingOnboardingCode()
        {
            bool config;
            // A missing or unparsable value leaves config false.
            bool.TryParse(Instance.GetSetting("Obrotro.DelegatedAdministration.ReturnPendingOnboardingCode"), out config);

            return config;
        }

        // --------------------------------------------------
        // Service Settings - Migration.
        // --------------------------------------------------

        /// <summary>
        /// Gets if migration is enabled, this is dependent on Geo flag is enabled globally.
        /// </summary>
        /// <returns>True if enabled, false otherwise.</returns>
        public static bool GetMigrationEnabled()
        {
            return Instance.GetSetting("Obrotro.WorkspaceServices.Migration.Enabled", true);
        }

        /// <summary>
        /// Get migration time budget. Default is 1 hour - 5 minutes for web request.
        /// </summary>
        /// <returns>Gets the migration time budget.</returns>
        public static TimeSpan GetMigrationTimeBudget()
        {
            // 55 minutes: one hour minus five minutes kept for the web request.
            return Instance.GetSetting("Obrotro.WorkspaceServices.Migration.TimeBudget", TimeSpan.FromMinutes(55));
        }

        /// <summary>
        /// Get migration throttling delay. Default is 40ms.
        /// </summary>
        /// <returns>Gets the migration throttling delay.</returns>
        public static TimeSpan GetMigrationThrottlingDelay()
        {
            return Instance.GetSetting("Obrotro.WorkspaceServices.Migration.ThrottlingDelay", TimeSpan.FromMilliseconds(40));
        }

        /// <summary>
        /// Get migration batch size. Default is 50.
        /// </summary>
        /// <returns>Gets the migration batch size.</returns>
        public static int GetMigrationBatchSize()
        {
            return Instance.GetSetting("Obrotro.WorkspaceServices.Migration.BatchSize", 50);
        }

        /// <summary>
        /// Get if we should try to migrate resources that have the migrated flag set.
        /// </summary>
        /// <returns>True if resources with migrated flag should be ignored during migration.</returns>
        public static bool GetMigrationIgnoreMigrated()
        {
            return Instance.GetSetting("Obrotro.WorkspaceServices.Migration.IgnoreMigrated", false);
        }

        /// <summary>
        /// Gets the resource provider timeout as passed to the RP client outbound API calls.
        /// </summary>
        /// <returns>The timeout to be passed to resource provider calls.</returns>
        public static TimeSpan GetResourceProviderTimeout()
        {
            // 100 seconds unless configured.
            return Instance.GetSetting("Obrotro.WorkspaceServices.ResourceProviders.ClientTimeout", GetResourceProviderTimeoutDefault());
        }

        /// <summary>
        /// Gets the default resource provider timeout, 100 seconds.
        /// </summary>
        /// <returns>The default timeout for resource provider calls.</returns>
        public static TimeSpan GetResourceProviderTimeoutDefault()
        {
            return TimeSpan.FromSeconds(100);
        }
    }
}
