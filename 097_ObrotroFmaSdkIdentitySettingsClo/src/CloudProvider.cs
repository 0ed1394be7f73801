/*
 * Supplies identity settings to an observer and re-sends them when they change. Initialize stores
 * the observer, builds a configuration through GetTenantConfig, passes it to the observer and
 * creates a one-shot refresh timer. StartMonitoring arms that timer, and OnTimerChanged fetches
 * again, re-initializes the observer only when the result differs from the last one used, then
 * re-arms itself while monitoring is on. GetTenantConfig reads settings from the cloud data store,
 * falls back to the last used configuration or to the registry, and then adds the customer id, the
 * service key parameters, the service URI, the virtual site id and a feature helper. Per-tenant
 * service keys are resolved separately through a tenant id or a virtual site id.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.Versioning;
using System.Timers;

using Obrotro.CloudServices.ServiceRuntime.ApiClient;
using Obrotro.Fma.Sdk.Identity.Interface;
using Obrotro.Fma.Sdk.ServiceCommon.VirtualSite;
using Obrotro.Fma.Sdk.ServiceCommon.VirtualSiteManager;
using Obrotro.Fma.Sdk.Utilities;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Obrotro.Fma.Sdk.Utilities.Plugin;
using Obrotro.Xaxd.Authentication.Profiles;
using Obrotro.RalveVan.Cloud.DataStore.Client;

using Microsoft.Win32;

namespace Obrotro.Fma.Sdk.Identity.Settings.Cloud
{
    /// <summary>
    /// Provides the ability to source identity configurations from cloud.
    /// </summary>
    [Plugin("Cloud")]
    [SupportedOSPlatform("windows")]
    public sealed class CloudProvider: MarshalByRefObject, IIdentitySettingsProvider, IDisposable
    {
        /// <summary>
        /// Guards starting, stopping and disposing the timer and the writes to _keepMonitoring, so
        /// the callback's re-arm cannot interleave with StopMonitoring or Dispose.
        /// </summary>
        private readonly object _refreshLock = new object();
        /// <summary>
        /// Read-only source for GetRegistryTenantConfig, used only when the cloud read fails and no
        /// earlier configuration exists.
        /// </summary>
        private readonly string IdentityCwsRegistry = @"SOFTWARE\Obrotro\Identity\Cws";

        private volatile bool _disposed;
        private IIdentitySettingsObserver _observer;
        private Timer _refreshTimer;
        /// <summary>
        /// Because the timer does not auto-reset, this flag is the only thing that decides whether
        /// OnTimerChanged re-arms it after a run.
        /// </summary>
        private volatile bool _keepMonitoring;
        /// <summary>
        /// The configuration last handed to the observer. It drives change detection in
        /// OnTimerChanged and is the first fallback in GetTenantConfig when the cloud read fails.
        /// </summary>
        private IDictionary<string, object> _lastUsedConfiguration;
        private const string SigningKeyLocation = @"SOFTWARE\Obrotro\Config";
        private const string PrivateKeyValue = "PrivateKey";
        private const string ServiceNameValue = "ServiceName";
        private const string InstanceIdValue = "InstanceId";
        /// <summary>
        /// Overwritten each time a configuration is built, with the value from
        /// VirtualSiteManager.SingleVirtualSiteId.
        /// </summary>
        private Guid _virtualSiteId;

        /// <summary>
        /// A null observer returns at once and leaves any earlier state in place. Refreshing does
        /// not begin until StartMonitoring is called after this.
        /// </summary>
        public void Initialize(IIdentitySettingsObserver provider)
        {
            if (provider == null)
            {
                return;
            }

            // Stops any timer from an earlier Initialize before the observer is replaced.
            StopMonitoring();

            _observer = provider;

            // Must run after _observer is set, because GetTenantConfig returns null when no
            // observer is present.
            InitializeProvider();

            // A 5-minute setting gives 300000 ms. AutoReset false makes the timer fire once, and
            // OnTimerChanged re-arms it in its finally block, so two refreshes never run at the
            // same time.
            _refreshTimer = new Timer(TimeSpan.FromMinutes(ProviderSettings.RefreshIntervalInMins).TotalMilliseconds)
            {
                AutoReset = false
            };
            _refreshTimer.Elapsed += new ElapsedEventHandler(OnTimerChanged);
        }

        /// <summary>
        /// Does nothing before Initialize has created the timer, and does nothing if the timer is
        /// already running.
        /// </summary>
        public void StartMonitoring()
        {
            lock (_refreshLock)
            {
                if (_refreshTimer == null)
                {
                    return;
                }

                if (_refreshTimer.Enabled)
                {
                    return;
                }

                _refreshTimer.Start();
                _keepMonitoring = true;
            }
        }

        /// <summary>
        /// Clearing _keepMonitoring under the lock keeps a callback that is already running from
        /// re-arming the timer after this returns.
        /// </summary>
        public void StopMonitoring()
        {
            lock (_refreshLock)
            {
                if (_refreshTimer == null)
                {
                    return;
                }
                _refreshTimer.Stop();
                _keepMonitoring = false;
            }
        }
        public string Name { get { return "Cloud"; } }

        /// <summary>
        /// Parsed from the file version of the executing assembly on each read. The Version
        /// constructor throws if that string is null or malformed.
        /// </summary>
        public Version Version { get { return new Version(FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion); } }

        /// <summary>
        /// Always throws NotSupportedException.
        /// </summary>
        public void SetXaeDetails(Guid virtualSiteId, IVirtualSiteDescriptor mtUserVirtualSiteDescriptor)
        {
            throw new NotSupportedException("CloudProvider.SetXaeDetails method not supported for singleTenant based plugin");
        }

        /// <summary>
        /// Always throws NotSupportedException.
        /// </summary>
        public void SetVirtualSiteDescriptor(IVirtualSiteDescriptor virtualSiteDescriptor)
        {
            throw new NotSupportedException("CloudProvider.SetVirtualSiteDescriptor method not supported for singleTenant based plugin");
        }      

        /// <summary>
        /// A tenant id or customer id property takes priority over a virtual site id. In that
        /// branch the tenantId output comes straight from the context, and the other outputs come
        /// from the data store.
        /// </summary>
        public void GetServiceKeyParametersForTenant(TenantContext tenantContext, out string tenantId, out string serviceName, out string instanceId, out string serviceKey)
        {
            if (tenantContext == null)
            {
                throw new ArgumentNullException("tenantContext");
            }
            if (!tenantContext.IsValid())
            {
                throw new ArgumentException("Invalid tenantContext");
            }

            if (tenantContext.ContainsProperty(TenantProperties.TenantId) || tenantContext.ContainsProperty(TenantProperties.CustomerId))
            {
                tenantId = tenantContext.TenantId;
                GetServiceKeyParametersForTenantId(tenantId, out serviceName, out instanceId, out serviceKey);
                return;
            }

            if (tenantContext.ContainsProperty(TenantProperties.VirtualSiteId))
            {
                // In this branch the tenant id is not taken from the context. It is the customer
                // id on the profile returned for the virtual site.
                GetServiceKeyParametersForVirtualSiteId((Guid)tenantContext.VirtualSiteId, out tenantId, out serviceName, out instanceId, out serviceKey);
                return;
            }

            throw new ArgumentException("tenantContext did not contain tenantId or virtualSiteId");
        }

        /// <summary>
        /// Initializes identity setting provider with the last known configuration available.
        /// </summary>
        private void InitializeProvider()
        {
            // The observer is initialized even if tenantConfig is null. The configuration is
            // remembered only when the observer reports success, so after a rejected first
            // configuration the next non-null fetch always re-initializes it.
            IDictionary<string, object> tenantConfig = GetTenantConfig();
            StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("CloudProvider.InitializeProvider: Initializing identity provider '{0}, Config Present: {1}'", _observer.Name, tenantConfig != null);
            _observer.Initialize(tenantConfig);
            if (_observer.IsInitialized)
            {
                _lastUsedConfiguration = tenantConfig;
            }
        }

        /// <summary>
        /// Runs on a timer thread. Any exception is logged and swallowed, so one failed refresh
        /// does not end monitoring.
        /// </summary>
        private void OnTimerChanged(object state, EventArgs arguments)
        {
            try
            {
                IDictionary<string, object> tenantConfig = GetTenantConfig();

                // A null fetch leaves the observer unchanged. When GetTenantConfig falls back, it
                // returns the same _lastUsedConfiguration object, IsEqual reports true, and the
                // observer is not re-initialized.
                if (tenantConfig != null && (_lastUsedConfiguration == null || !IsEqual(tenantConfig, _lastUsedConfiguration)))
                {
                    StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("CloudProvider.OnTimerChanged: Initializing identity provider '{0}'", _observer.Name);
                    _observer.Initialize(tenantConfig);
                    _lastUsedConfiguration = tenantConfig;
                }
            }
            catch (Exception ex)
            {
                StaticLogHelper<StaticFmaLogBuilder>.TraceErr("CloudProvider.OnTimerChanged: Exception: {0}", ex);
            }
            finally
            {
                // Re-arms the timer even after an exception. After Dispose, _keepMonitoring is
                // false, so the null timer is never touched here.
                lock (_refreshLock)
                {
                    if (_keepMonitoring)
                    {
                        _refreshTimer.Start();
                    }
                }
            }
        }

        /// <summary>
        /// Reads the signing parameters from HKLM. PrivateKey and ServiceName are required and
        /// InstanceId may be null. A missing key or a missing required value throws
        /// ArgumentException, and a value stored as a non-string type makes the cast throw.
        /// </summary>
        private static ServiceKeyParameters GetServiceKeyParameters()
        {
            string privateKey, serviceName, instanceId;

            using (RegistryKey registryKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(SigningKeyLocation))
            {
                if (registryKey == null)
                {
                    string errorText = "CloudProvider.GetServiceKeyParameters: Failed to load service key parameters because registry location SOFTWARE\\Obrotro\\Config could not be opened.";
                    StaticLogHelper<StaticFmaLogBuilder>.TraceErr(errorText);
                    throw new ArgumentException(errorText);
                }

                privateKey = (string)registryKey.GetValue(PrivateKeyValue);
                serviceName = (string)registryKey.GetValue(ServiceNameValue);
                instanceId = (string)registryKey.GetValue(InstanceIdValue);

                if (string.IsNullOrEmpty(privateKey) || string.IsNullOrEmpty(serviceName))
                {
                    string errorText = $"CloudProvider.GetServiceKeyParameters: Failed to load service key parameters because one or more of the values {PrivateKeyValue}, or {ServiceNameValue} was missing in the registry location SOFTWARE\\Obrotro\\Config";
                    StaticLogHelper<StaticFmaLogBuilder>.TraceErr(errorText);
                    throw new ArgumentException(errorText);
                }

                ServiceKeyParameters serviceKeyParameters = new ServiceKeyParameters
                {
                    SigningKey = privateKey,
                    ServiceName = serviceName,
                    InstanceId = instanceId
                };

                return serviceKeyParameters;
            }
        }

        /// <summary>
        /// Pulls tenant settings from CWS.                
        /// Note: We use DataStoreClient.GetCwcSettings() to pull identity server settings. 
        /// Second, It stamps on the customer id and service key parameters
        /// </summary>        
        private IDictionary<string, object> GetTenantConfig()
        {
            // Returns null when there is no observer, when no customer id is found, or when both
            // the cloud and the registry fail. Otherwise it returns a dictionary with the stamped
            // entries added.
            if (_observer == null)
            {
                StaticLogHelper<StaticFmaLogBuilder>.TraceErr("CloudProvider.GetTenantConfig: Cannot lookup tenant information as we are not paired with an identity provider.");
                return null;
            }

            IDictionary<string, object> tenantConfiguration = null;

            try
            {
                DataStoreClient dataStoreClient = new DataStoreClient();
                // An empty or null customer id skips every source, including the registry
                // fallback.
                string customerId = dataStoreClient.GetCustomerId();

                if (!string.IsNullOrEmpty(customerId))
                {
                    try
                    {
                        // An empty result counts as a failure and goes to the fallback below like any
                        // other cloud error.
                        tenantConfiguration = dataStoreClient.GetCwcSettings();

                        if (tenantConfiguration == null || tenantConfiguration.Count == 0)
                        {
                            throw new KeyNotFoundException(string.Format("CloudProvider.GetTenantConfig: Failed to find Identity settings for provider '{0}' for customer id '{1}'", _observer.Name, customerId));
                        }
                    }
                    catch (Exception ex)
                    {
                        // The fallback order is the previous configuration first and the registry
                        // second.
                        bool isLastUsedConfigAvailable = _lastUsedConfiguration != null;

                        string exceptionMessage = $"CloudProvider.GetTenantConfig: Failed to get configuration from cloud datastore, isLastUsedConfigAvailable = {isLastUsedConfigAvailable}.";
                        exceptionMessage += isLastUsedConfigAvailable
                            ? " Using previous available config"
                            : "Falling back to registry, since no config is available";

                        StaticLogHelper<StaticFmaLogBuilder>.TraceErr("{0}. Exception {1}", exceptionMessage, ex);

                        if (isLastUsedConfigAvailable)
                        {
                            // Returns the stored dictionary itself, unstamped again, so its
                            // existing CustomerId and other entries are not added twice.
                            return _lastUsedConfiguration;
                        }

                        // May be null, in which case nothing is stamped and null is returned.
                        tenantConfiguration = GetRegistryTenantConfig();
                    }

                    // Dictionary.Add throws if a key already exists, for example if the cloud
                    // settings already hold CustomerId. That exception, or one from
                    // GetServiceKeyParameters, lands in the outer catch, which logs it and returns
                    // whatever tenantConfiguration holds at that point.
                    if (tenantConfiguration != null)
                    {
                        // Add service keys stamping.
                        tenantConfiguration.Add("CustomerId", customerId);
                        // Throws when the registry signing values are incomplete, which takes the
                        // outer catch path described above.
                        tenantConfiguration.Add("ServiceKeyParameters", GetServiceKeyParameters());
                        // Per customer service endpoint uri.
                        tenantConfiguration.Add("DataStoreServiceUri", dataStoreClient.HkmvClient.ServiceUri);

                        AddDefaultVirtualSiteIdToConfig(tenantConfiguration);
                    }
                }
                else
                {
                    StaticLogHelper<StaticFmaLogBuilder>.TraceErr("CloudProvider.GetTenantConfig: Failed to find customer id.");
                }
            }
            catch (Exception ex)
            {
                StaticLogHelper<StaticFmaLogBuilder>.TraceErr("CloudProvider.GetTenantConfig: Failed to create DataStoreClient. Exception {0}", ex);
            }

            return tenantConfiguration;
        }

        /// <summary>
        /// Adds VirtualSiteId as the string form of a Guid and then the feature helper entry. A
        /// duplicate key here throws from Add.
        /// </summary>
        private void AddDefaultVirtualSiteIdToConfig(IDictionary<string, object> config)
        {
            // Add the virtualsite id to the azureAD config so that it can be used by
            // all azure ad service instances to query that particular virtualsite binding.
            _virtualSiteId = VirtualSiteManager.SingleVirtualSiteId();
            config.Add("VirtualSiteId", _virtualSiteId.ToString());

            // Add featureHelper to identity fma config, so that it can be used by azure ad service instances.
            FeatureHelper.AddGetFeatureHelperToConfig(config);
        }

        /// <summary>
        /// GetRegistryTenantConfig: Gets the CWS settings from registry, as fall back option
        /// in case if Datastore call fails.
        /// </summary>
        /// <returns>IDictionary</returns>
        private IDictionary<string, object> GetRegistryTenantConfig()
        {
            // Opened read-only. Every failure, including a missing key or a missing
            // RoutingTemplateUri that makes Replace throw on null, is logged and yields null.
            using (RegistryKey registryKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(this.IdentityCwsRegistry, writable: false))
            {
                try
                {
                    if (registryKey == null)
                    {
                        throw new ArgumentException($"Failed to load studio parameters because registry location [{this.IdentityCwsRegistry}] could not be opened.");
                    }

                    string customerId = registryKey.GetValue("Tenant") as string;
                    string routingTemplateUri = registryKey.GetValue("RoutingTemplateUri") as string;
                    string ticketingUri = registryKey.GetValue("TicketingUri") as string;
                    string identityUri = registryKey.GetValue("IdentityUri") as string;

                    // The template's placeholders are filled in. For example,
                    // "[customer]-[service]" with Tenant "abc" gives "abc-directory" here and
                    // "abc-cws" for the next URI.
                    string directoryUri = routingTemplateUri.Replace("[service]", "directory")
                        .Replace("[customer]", customerId);

                    string cwsUri = routingTemplateUri.Replace("[service]", "cws")
                        .Replace("[customer]", customerId);

                    // Null if the value is absent or is not a string, because of the "as" cast.
                    string ccAuthLoggingLevel = registryKey.GetValue("CCAuthLoggingLevel") as string;

                    return new Dictionary<string, object>
                    {
                        { "RoutingTemplateUri", routingTemplateUri },
                        { "TicketingUri", ticketingUri },
                        { "IdentityUri", identityUri },
                        { "DirectoryUri", directoryUri },
                        { "CwsUri", cwsUri },
                        { "Tenant", customerId},
                        { "CCAuthLoggingLevel", ccAuthLoggingLevel}
                    };
                }
                catch (Exception ex)
                {
                    StaticLogHelper<StaticFmaLogBuilder>.TraceErr("CloudProvider.GetRegistryTenantConfig: Failed to get tenant configuration from registry, Exception: {0}", ex);
                }
            }

            return null;
        }

        /// <summary>
        /// The caller's tenantId must be non-empty. ServiceName, InstanceId and ServiceKey must all
        /// be present on the returned profile, or InvalidOperationException is thrown before any
        /// output is set.
        /// </summary>
        private static void GetServiceKeyParametersForTenantId(string tenantId, out string serviceName, out string instanceId, out string serviceKey)
        {
            if (string.IsNullOrEmpty(tenantId))
            {
                throw new ArgumentNullException("tenantId");
            }

            var dataStoreClient = new DataStoreClient();
            ObviNexAuthenticationProfile identityProfile = dataStoreClient.GetTenantCredentials(tenantId);
            if (string.IsNullOrEmpty(identityProfile.ServiceName) || string.IsNullOrEmpty(identityProfile.InstanceId) || string.IsNullOrEmpty(identityProfile.ServiceKey))
            {
                throw new InvalidOperationException($"TenantId:{tenantId}, ServiceName:{identityProfile.ServiceName}, InstanceId:{identityProfile.InstanceId}");
            }

            serviceName = identityProfile.ServiceName;
            instanceId = identityProfile.InstanceId;
            serviceKey = identityProfile.ServiceKey;
        }

        /// <summary>
        /// Same checks as the tenant id path, plus a required CustomerId, which becomes the
        /// tenantId output.
        /// </summary>
        private static void GetServiceKeyParametersForVirtualSiteId(Guid virtualSiteId, out string tenantId, out string serviceName, out string instanceId, out string serviceKey)
        {
            var dataStoreClient = new DataStoreClient();
            ObviNexAuthenticationProfile identityProfile = dataStoreClient.GetTenantCredentialsForVirtualSiteId(virtualSiteId);
            if (string.IsNullOrEmpty(identityProfile.CustomerId) || string.IsNullOrEmpty(identityProfile.ServiceName) || string.IsNullOrEmpty(identityProfile.InstanceId) || string.IsNullOrEmpty(identityProfile.ServiceKey))
            {
                throw new InvalidOperationException($"VirtualSiteId:{virtualSiteId}, TenantId:{identityProfile.CustomerId}, ServiceName:{identityProfile.ServiceName}, InstanceId:{identityProfile.InstanceId}");
            }

            tenantId = identityProfile.CustomerId;
            serviceName = identityProfile.ServiceName;
            instanceId = identityProfile.InstanceId;
            serviceKey = identityProfile.ServiceKey;
        }

        /// <summary>
        /// True only when both are non-null, have the same count, and each key of first maps to an
        /// equal value in second under EqualityComparer&lt;TValue&gt;.Default. Equal counts plus
        /// every key of first being found is enough to show the key sets match. Two nulls compare
        /// false. {"A":"1"} against {"B":"1"} fails at the lookup, and {"A":"1"} against {"A":"2"}
        /// fails at the value check. Non-string values compare by their own Equals.
        /// </summary>
        public static bool IsEqual<TKey, TValue>(
            IDictionary<TKey, TValue> first, IDictionary<TKey, TValue> second)
        {
            if (first == null || second == null)
            {
                StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("CloudProvider.IsEqual: One of the dictionaries is null");
                return false;
            }

            if (first.Count != second.Count)
            {
                StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("CloudProvider.IsEqual: The number of elements in the dictionaries are different");
                return false;
            }

            foreach (var p1 in first)
            {
                TValue val2;
                if (!second.TryGetValue(p1.Key, out val2))
                {
                    StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("CloudProvider.IsEqual: {0} not found in the second dictionary", p1.Key);
                    return false;
                }
                if (!EqualityComparer<TValue>.Default.Equals(p1.Value, val2))
                {
                    StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("CloudProvider.IsEqual: {0} - {1} != {2} not found in the second dictionary", p1.Key, p1.Value, val2);
                    return false;
                }
            }

            StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("CloudProvider.IsEqual: Both the dictionaries are identical");
            return true;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// A second call does nothing because of _disposed. Monitoring stops before the timer is
        /// disposed, so a callback that is running sees _keepMonitoring false. The timer is then
        /// nulled under the lock, which makes later Start and Stop calls no-ops.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    StopMonitoring();
                    lock (_refreshLock)
                    {
                        if (_refreshTimer != null)
                        {
                            _refreshTimer.Dispose();
                            _refreshTimer = null;
                        }
                    }
                }

                _disposed = true;
            }
        }
    }
}
