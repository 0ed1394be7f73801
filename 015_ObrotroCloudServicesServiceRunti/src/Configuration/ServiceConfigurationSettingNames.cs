namespace Obrotro.CloudServices.ServiceRuntime.Configuration
{
	/// <summary>
	/// Naming strategies for service configuration settings.
	/// </summary>
	public static class ServiceConfigurationSettingNames
	{
        /// <summary>
        /// Looks up the name of the service.
        /// </summary>
        public const string ServiceName = "Obrotro.WorkspaceServices.ServiceName";

        /// <summary>
        /// Looks up the key for the given service name. Requires service name formatting.
        /// </summary>
        public const string ServiceKeyTemplate = "Obrotro.{0}.Authorization.ServiceKey";

        /// <summary>
        /// The algorithm we use to sign service keys.
        /// </summary>
        public const string ServiceKeySigningAlgorithm = "Obrotro.WorkspaceServices.Security.ServiceKeySigningAlgorithm";

        /// <summary>
        /// Looks up the URI template for a given service.
        /// </summary>
        public const string ServiceUriTemplate = "Obrotro.WorkspaceServices.ServiceUriTemplate";

        /// <summary>
        /// Looks up the URI template for a global service.
        /// </summary>
        public const string GlobalServiceUriTemplate = "Obrotro.WorkspaceServices.Global.ServiceUriTemplate";

        /// <summary>
        /// Looks up API throttle max requests.
        /// </summary>
        public const string ThrottleMaxRequests = "Obrotro.WorkspaceServices.Throttling.MaxRequests";

        /// <summary>
        /// Looks up services API throttle max requests.
        /// </summary>
        public const string ServicesThrottleMaxRequests = "Obrotro.WorkspaceServices.Throttling.Services.MaxRequests";

        /// <summary>
        /// Looks up the service profiles API throttle max requests.
        /// </summary>
        public const string ServiceProfilesThrottleMaxRequests = "Obrotro.WorkspaceServices.Throttling.ServiceProfiles.MaxRequests";

        /// <summary>
        /// Looks up API throttle time span.
        /// </summary>
        public const string ThrottleTimeSpan = "Obrotro.WorkspaceServices.Throttling.Timespan";

        /// <summary>
        /// Looks up API throttle memory cache limit in Megabytes.
        /// </summary>
        public const string ThrottleMemoryLimitMegabytes = "Obrotro.WorkspaceServices.Throttling.CacheMemoryLimitMegabytes";

        /// <summary>
        /// Looks up API throttle physical memory percentage threshold.
        /// </summary>
        public const string ThrottlePhysicalMemoryLimitPercentage = "Obrotro.WorkspaceServices.Throttling.PhysicalMemoryLimitPercentage";

        /// <summary>
        /// Looks up API throttle polling interval.
        /// </summary>
        public const string ThrottlePollingInterval = "Obrotro.WorkspaceServices.Throttling.PollingInterval";

        /// <summary>
        /// Looks up mail client user name.
        /// </summary>
        public const string MailClientApiUser = "Obrotro.WorkspaceServices.MailClient.ApiUser";

        /// <summary>
        /// Looks up mail client key.
        /// </summary>
        public const string MailClientApiKey = "Obrotro.WorkspaceServices.MailClient.ApiKey";

        /// <summary>
        /// Looks up mail client email.
        /// </summary>
        public const string MailClientFromEmail = "Obrotro.WorkspaceServices.MailClient.FromEmail";

        /// <summary>
        /// Looks up mail client display name.
        /// </summary>
        public const string MailClientFromDisplayName = "Obrotro.WorkspaceServices.MailClient.FromDisplayName";

	/// <summary>
	/// Key for the Redis database used by the Redis client. This key and the other Redis keys below
	/// are read as raw strings through GetSetting, so their type is fixed by the reader, not here.
	/// </summary>
	public const string RedisDatabase = "Obrotro.WorkspaceServices.RedisClient.RedisDatabase";

	/// <summary>
	/// Key for the Redis database that holds session data. It is kept separate from RedisDatabase
	/// so that session entries can live in their own database.
	/// </summary>
	public const string RedisSessionDatabase = "Obrotro.WorkspaceServices.RedisClient.RedisSessionDatabase";

	/// <summary>
	/// Key for the Redis endpoint to connect to.
	/// </summary>
	public const string RedisEndpoint = "Obrotro.WorkspaceServices.RedisClient.RedisEndpoint";
        
	/// <summary>
	/// Key for the Redis password. The name of the key is constant, but its value is supplied by
	/// the configuration source.
	/// </summary>
	public const string RedisPassword = "Obrotro.WorkspaceServices.RedisClient.RedisPassword";
	/// <summary>
	/// Key for the default expiration applied to Redis entries.
	/// </summary>
	public const string RedisDefaultExpiration = "Obrotro.WorkspaceServices.RedisClient.RedisDefaultExpiration";
	//The number of reconnection attempts REDIS should retrieve response from the server before failing.
	public const string RedisConnectInterval = "Obrotro.WorkspaceServices.RedisClient.RedisConnectInterval";

	//When TS_INF_Caching.CacheExceptionBehavior is ThrowOnTimeout, then throw Exception when timeout out "RedisConnectTimeout" time ms elapses.
	public const string RedisConnectTimeout = "Obrotro.WorkspaceServices.RedisClient.RedisConnectTimeout";
	/// <summary>
	/// The constant names and key strings of this pair match one to one. Callers bind to the
	/// constant name, so they read whatever key the constant holds.
	/// </summary>
	public const string RedisSyncTimeout = "Obrotro.WorkspaceServices.RedisClient.RedisSyncTimeout";
	public const string RedisAsyncTimeout = "Obrotro.WorkspaceServices.RedisClient.RedisAsyncTimeout";
	/// <summary>
	/// This holds the same key string as MailClientFromEmail, so both constants resolve to one
	/// setting.
	/// </summary>
	public const string MailClientNotitficationsFromEmail = "Obrotro.WorkspaceServices.MailClient.FromEmail";
	/// <summary>
	/// This holds the same key string as MailClientFromDisplayName, so both constants resolve to
	/// one setting.
	/// </summary>
	public const string MailClientFromNotificationsDisplayName = "Obrotro.WorkspaceServices.MailClient.FromDisplayName";

	/// <summary>
	/// The flag that determines if fault injection enabled.
	/// </summary>
	public const string FaultInjectionSupport = "Obrotro.WorkspaceServices.FaultInjectionSupport";

        /// <summary>
        /// Determines whether this service instance deployment event was captured or not.
        /// </summary>
        public const string ServiceDeploymentEvent = "Obrotro.CloudServices.Logging.DeploymentEvent";

		/// <summary>
		/// Gets the time to live for access policy cache
		/// </summary>
		public const string AccessPoliciesCacheTtl = "Obrotro.WorkspaceServices.Security.AccessControl.AccessPoliciesCacheTtl";

        /// <summary>
        /// Gets the time to live for token signing public key cache
        /// </summary>
        public const string PublicKeysCacheTtl = "Obrotro.WorkspaceServices.Security.PublicKeysCacheTtl";

        /// <summary>
        /// Gets a value indicating whether to refresh cached public signing keys on signature validation failure.
        /// </summary>
        public const string RefreshPublicKeysOnSignatureFailure = "Obrotro.WorkspaceServices.Security.RefreshPublicKeysOnSignatureFailure";

        /// <summary>
        /// Value that determine if network trace calls included in access control.
        /// </summary>
        public const string AccessControlLoggingLevel = "Obrotro.WorkspaceServices.Security.AccessControl.LoggingLevel";

        /// <summary>
        /// Determines the max expiration time for a service token, in minutes.
        /// </summary>
        public const string ServiceKeyLifetime = "Obrotro.WorkspaceServices.Security.ServiceKeyRequirement.Lifetime";

		/// <summary>
		/// Gets a value indicating whether this service is an actor
		/// </summary>
		public const string IsActor = "Obrotro.WorkspaceServices.Runtime.IsActor";

		/// <summary>
		/// Gets the Azure environment name.
		/// </summary>
		public const string AzureEnvironmentName = "Obrotro.WorkspaceServices.AzureEnvironmentName";

		/// <summary>
		/// Gets the Obrotro Cloud environment name.
		/// </summary>
		public const string ObviNexEnvironmentName = "ObviNexEnvironmentName";

		/// <summary>
		/// Identifies whether geos is enabled or not.
		/// </summary>
		public const string GeoIsEnabled = "Obrotro.Geos.IsEnabled";

		/// <summary>
		/// Identifies whether Multi Geo Support for Tenant Onboarding is enabled or not.
		/// </summary>
		public const string OnboardingMultiGeoSupportEnabled = "Obrotro.Geos.OnboardingMutliGeoSupportEnabled";

		/// <summary>
		/// Gets the name of the geo the service runs in.
		/// </summary>
		public const string LocalGeo = "Obrotro.Geos.Local";

		/// <summary>
		/// Gets the name of the geo the service runs in.
		/// </summary>
		public const string GlobalGeo = "Obrotro.Geos.Global";

		/// <summary>
		/// Gets a semicomnma separated list of supported geos
		/// </summary>
		public const string SupportedGeoList = "Obrotro.Geos.SupportedList";

		/// <summary>
		/// Gets the URI for the console hosted in specific geo.
		/// </summary>
		public const string GeoConsoleUrl = "Obrotro.Geos.{0}.ConsoleUrl";

		/// <summary>
		/// Gets the Template for the service URI of the specified cloud service for another geo - a service hosted in other geo whose URIs will be used in this geo.
		/// </summary>
		public const string GeoServiceUriTemplate = "Obrotro.Geos.{0}.ServiceUriTemplate";

		/// <summary>
		/// Gets a value indicated whether root context filtering is enabled
		/// </summary>
		public const string RootContextFilterEnabled = "Obrotro.Geos.RootContextFilterEnabled";

		/// <summary>
		/// Gets a value indicating whether to use the injected global id for service request.
		/// </summary>
		public const string IsGlobalRequestInjectionEnabled = "Obrotro.Geos.IsGlobalRequestInjectionEnabled";

		/// <summary>
		/// Gets a value indicating whether to use `Global` for service request.
		/// </summary>
		public const string IsGlobalTemplateEnabled = "Obrotro.Geos.IsGlobalTemplateEnabled";

		/// <summary>
		/// Gets the level of input parameter validation
		/// </summary>
		public const string InputValidationLevel = "Obrotro.WorkspaceServices.Input.Validation.Level";

		/// <summary>
		/// Gets the level of output validation.
		/// </summary>
		public const string OutputValidationLevel = "Obrotro.WorkspaceServices.Output.Validation.Level";

		/// <summary>
		/// Whether to apply filtering based on implicit data values in route data
		/// </summary>
		public const string RouteDataMatchFilterEnabled = "Obrotro.WorkspaceServices.Security.RouteDataMatchFilterEnabled";

		/// <summary>
		/// Indicates if we should return 202 on pending onboarded customers.
		/// </summary>
		public const string ReturnPendingOnboardingCode = "Obrotro.DelegatedAdministration.ReturnPendingOnboardingCode";

		/// <summary>
		/// Gets a value indicating whether the migration is enabled.
		/// </summary>
		public const string MigrationEnabled = "Obrotro.WorkspaceServices.Migration.Enabled";

		/// <summary>
		/// Gets a value indicating the time budget for one batch.
		/// </summary>
		public const string MigrationTimeBudget = "Obrotro.WorkspaceServices.Migration.TimeBudget";

		/// <summary>
		/// Gets a value indicating the throttling after each batch.
		/// </summary>
		public const string MigrationThrottlingDelay = "Obrotro.WorkspaceServices.Migration.ThrottlingDelay";

		/// <summary>
		/// Gets the max batch size used by migration.
		/// </summary>
		public const string MigrationBatchSize = "Obrotro.WorkspaceServices.Migration.BatchSize";

		/// <summary>
		/// Whether to skip entities marked as migrated or not.
		/// </summary>
		public const string IgnoreMigratedItems = "Obrotro.WorkspaceServices.Migration.IgnoreMigrated";

        /// <summary>
        /// Controls to enable resiliency
        /// </summary>
        public const string ResiliencyEnabled = "Obrotro.WorkspaceServices.Resiliency.Enabled";

        /// <summary>
        /// The failure percentage threshold to break the circuit
        /// </summary>
        public const string ResiliencyFailureThreshold = "Obrotro.WorkspaceServices.Resiliency.FailureThreshold";

        /// <summary>
        /// The services with failover policy enabled.
        /// </summary>
        public const string ResiliencyFailoverEnabledServices = "Obrotro.WorkspaceServices.Resiliency.FailoverEnabledServices";

        /// <summary>
        /// Override the failover feature enablement.
        /// </summary>
        public const string ResiliencyFailoverOverrideEnabled = "Obrotro.WorkspaceServices.Resiliency.FailoverOverrideEnabled";

        /// <summary>
        /// The status code list to trigger failover.
        /// </summary>
        public const string ResiliencyFailoverStatusCodes = "Obrotro.WorkspaceServices.Resiliency.FailoverStatusCodes";

        /// <summary>
        /// The time interval to break the circuit
        /// </summary>
        public const string ResiliencyBreakDuration = "Obrotro.WorkspaceServices.Resiliency.BreakDuration";

        /// <summary>
        /// The time interval to check before break the circuit
        /// </summary>
        public const string ResiliencySampleDuration = "Obrotro.WorkspaceServices.Resiliency.SampleDuration";

        /// <summary>
        /// The minimum throughput to break the circuit
        /// </summary>
        public const string ResiliencyMinimumThroughput = "Obrotro.WorkspaceServices.Resiliency.MinimumThroughput";

        /// <summary>
        /// Indicates if the throttling policy is enabled
        /// </summary>
        public const string ResiliencyThrottlingEnabled = "Obrotro.WorkspaceServices.Resiliency.Throttling.Enabled";

        /// <summary>
        /// The throttling policy
        /// </summary>
        public const string ResiliencyThrottlingPolicy = "Obrotro.WorkspaceServices.Resiliency.Throttling.Policy";

        /// <summary>
        /// Indicates how long the service will wait before timing out.
        /// </summary>
        public const string ResourceProviderClientTimeout = "Obrotro.WorkspaceServices.ResourceProviders.ClientTimeout";

		/// <summary>
		/// The service setting that governs the RBAC version used by the service.
		/// </summary>
		public const string AccessControlRbacVersion = "Obrotro.WorkspaceServices.Security.AccessControl.AccessControlRbacVersion";

		/// <summary>
		/// Limits the length of the content in incoming ScopedJwt 
		/// </summary>
		public const string CCAuthMaxContentLength = "Obrotro.WorkspaceServices.Security.CCAuth.MaxContentLength";

		/// <summary>
		/// Indicates whether CCAuth cache refresh should be asynchronous
		/// </summary>
		public const string CCAuthAsyncCacheRefreshEnabled = "Obrotro.WorkspaceServices.Security.CCAuth.AsyncCacheRefreshEnabled";

		/// <summary>
		/// The timeout of CCAuth request.
		/// </summary>
		public const string CCAuthRequestTimeout = "Obrotro.WorkspaceServices.Security.CCAuth.RequestTimeout";

		/// <summary>
		/// The number of failures required to trigger the circuit breaker
		/// </summary>
		public const string CCAuthCircuitBreakerFailureThreshold = "Obrotro.WorkspaceServices.Security.CCAuth.CircuitBreaker.FailureThreshold";

		/// <summary>
		/// The number of successes to close the circuit breaker
		/// </summary>
		public const string CCAuthCircuitBreakerSuccessThreshold = "Obrotro.WorkspaceServices.Security.CCAuth.CircuitBreaker.SuccessThreshold";

		/// <summary>
		/// Time to wait before retrying a request once the circuit break is open.
		/// </summary>
		public const string CCAuthCircuitBreakerResetTimeout = "Obrotro.WorkspaceServices.Security.CCAuth.CircuitBreaker.ResetTimeout";

		/// <summary>
		/// List of services for which the circuit breaker is open.
		/// </summary>
		public const string CCAuthCircuitBreakerClosedServices = "Obrotro.WorkspaceServices.Security.CCAuth.CircuitBreaker.ClosedServices";
	}
}
