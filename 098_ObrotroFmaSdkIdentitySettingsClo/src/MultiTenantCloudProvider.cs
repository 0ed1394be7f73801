/*
 * Feeds an identity observer with tenant settings read from a cloud data store, and pushes new
 * settings to it when they change. The caller must call SetXaeDetails first, then Initialize with
 * an observer, which loads the settings once and builds a one-shot refresh timer. The timer runs
 * only after StartMonitoring. Each tick fetches the settings again, compares them with the last
 * used set through IsEqual, re-initializes the observer on a difference, and rearms itself while
 * monitoring is on. _refreshLock guards every start, stop, rearm and disposal of the timer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.Timers;
using System.Reflection;
using Obrotro.Fma.Sdk.Identity.Interface;
using Obrotro.Fma.Sdk.ServiceCommon.Settings;
using Obrotro.Fma.Sdk.ServiceCommon.DataStore;
using Obrotro.Fma.Sdk.Utilities;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Obrotro.Fma.Sdk.Utilities.Plugin;
using Obrotro.CloudServices.ServiceRuntime.ApiClient;
using Obrotro.RalveVan.Cloud.DataStore.Client;
using Obrotro.Xaxd.Authentication.Profiles;
using System.Runtime.CompilerServices;
using Obrotro.Fma.Sdk.ServiceCommon.VirtualSite;
using System.Runtime.InteropServices;

namespace Obrotro.Fma.Sdk.Identity.Settings.Cloud.MultiTenant
{
    /// <summary>
    /// The plugin name here matches the string the Name property returns.
    /// </summary>
    [Plugin("MultiTenantCloud")]
    public sealed class MultiTenantCloudProvider : MarshalByRefObject, IIdentitySettingsProvider
    {
        private readonly object _refreshLock = new object();

        /// <summary>
        /// Set once by Dispose(bool), so any later Dispose call does nothing.
        /// </summary>
        private volatile bool _disposed;

        private IIdentitySettingsObserver _observer;

        /// <summary>
        /// Built in Initialize with AutoReset off, so each tick fires once and OnTimerChanged
        /// restarts it; ticks never overlap.
        /// </summary>
        private Timer _refreshTimer;

        /// <summary>
        /// Read in the tick handler's finally block to decide whether to rearm. StopMonitoring
        /// clears it, so a tick already running does not restart the timer.
        /// </summary>
        private volatile bool _keepMonitoring;

        /// <summary>
        /// Baseline for change detection, and the fallback GetTenantConfig returns when a fetch
        /// fails.
        /// </summary>
        private IDictionary<string, object> _lastUsedConfiguration;

        /// <summary>
        /// Guid.Empty until SetXaeDetails supplies a value; Initialize refuses to run while it
        /// stays empty.
        /// </summary>
        private Guid _virtualSiteId;
        private IVirtualSiteDescriptor _mtUserVirtualSiteDescriptor;
        /// <summary>
        /// Taken from CustomerId on each successful fetch; used as the log prefix in IsEqual and
        /// returned by GetTenantId.
        /// </summary>
        private string _tenantId;

        public void Initialize(IIdentitySettingsObserver provider)
        {
            if (_virtualSiteId == Guid.Empty)
            {
                StaticLogHelper<StaticFmaLogBuilder>.TraceErr("MultiTenantCloudProvider.Initialize: Could not initialize SettingsProvider because VirtualSiteId is null");
                return;
            }

            if (provider != null)
            {
                // Stops any timer from an earlier call before the observer is replaced.
                StopMonitoring();

                _observer = provider;

                // Throws if no configuration can be obtained; the timer below is then never
                // created, so StartMonitoring does nothing.
                InitializeProvider();

                // Minutes are converted to milliseconds, e.g. 5 gives 300000. The timer is not
                // started here.
                _refreshTimer = new Timer(TimeSpan.FromMinutes(MultiTenantCloudProviderSettings.RefreshIntervalInMins).TotalMilliseconds) { AutoReset = false };
                _refreshTimer.Elapsed += OnTimerChanged;
            }
        }

        public void StartMonitoring()
        {
            lock (_refreshLock)
            {
                if (_refreshTimer != null)
                {
                    // An already running timer is left alone, so repeated calls have no effect.
                    if (_refreshTimer.Enabled)
                    {
                        return;
                    }

                    _refreshTimer.Start();
                    _keepMonitoring = true;
                }
            }
        }

        public void StopMonitoring()
        {
            lock (_refreshLock)
            {
                if (_refreshTimer != null)
                {
                    _refreshTimer.Stop();
                    _keepMonitoring = false;
                }
            }
        }

        public string Name
        {
            get
            {
                return "MultiTenantCloud";
            }
        }

        public Version Version
        {
            get
            {
                return new Version(FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion);
            }
        }

        /// <summary>
        /// Must run before Initialize, which checks the virtual site id.
        /// </summary>
        public void SetXaeDetails(Guid virtualSiteId, IVirtualSiteDescriptor mtUserVirtualSiteDescriptor)
        {
            _virtualSiteId = virtualSiteId;
            _mtUserVirtualSiteDescriptor = mtUserVirtualSiteDescriptor;
        }

        public void SetVirtualSiteDescriptor(IVirtualSiteDescriptor virtualSiteDescriptor)
        {
            throw new NotSupportedException("MultiTenantCloudProvider.SetVirtualSiteDescriptor method not supported for XAE multitenant based plugin");
        }

        public void GetServiceKeyParametersForTenant(TenantContext tenantContext, out string tenantId, out string serviceName, out string instanceId, out string serviceKey)
        {
            throw new NotImplementedException("MultiTenantCloudProvider.GetServiceKeyParametersForTenant method not supported for XAE multitenant based plugin");
        }

        /// <summary>
        /// Unlike a timer refresh, a failed first load is fatal here. The baseline is stored only
        /// if the observer reports itself initialized; otherwise it stays null and the first tick
        /// always re-initializes.
        /// </summary>
        private void InitializeProvider()
        {
            var configuration = GetTenantConfig();

            StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("MultiTenantCloudProvider.InitializeProvider: Initializing identity provider '{0}, Config Present: {1}'", _observer.Name, configuration != null);

            if (configuration == null)
            {
                var msg = $"Could not retrieve config for virtualSiteId {_virtualSiteId} from the datastore";
                StaticLogHelper<StaticFmaLogBuilder>.TraceErr(msg);
                throw new Exception(msg);
            }

            _observer.Initialize(configuration);

            if (_observer.IsInitialized)
            {
                _lastUsedConfiguration = configuration;
            }
        }

        /// <summary>
        /// Any exception is logged rather than rethrown, so the finally block can still rearm the
        /// timer.
        /// </summary>
        private void OnTimerChanged(object state, EventArgs arguments)
        {
            try
            {
                var configuration = GetTenantConfig();

                if (configuration != null)
                {
                    // When GetTenantConfig falls back, it returns _lastUsedConfiguration itself,
                    // so IsEqual reports no change and the observer is not re-initialized. Values
                    // are compared with their type's default equality, so reference-typed entries
                    // match only as far as their Equals says.
                    if (_lastUsedConfiguration == null || !IsEqual(_tenantId, configuration, _lastUsedConfiguration))
                    {
                        StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("MultiTenantCloudProvider.OnTimerChanged: Initializing identity provider '{0}'", _observer.Name);
                        _observer.Initialize(configuration);
                        _lastUsedConfiguration = configuration;
                    }
                }
            }
            catch (Exception ex)
            {
                StaticLogHelper<StaticFmaLogBuilder>.TraceErr("MultiTenantCloudProvider.OnTimerChanged: Exception: {0}", ex);
            }
            finally
            {
                // Under the lock so that StopMonitoring or Dispose cannot change the flag or the
                // timer between the check and the restart.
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
        /// Works in two steps. The MT user's client fetches the admin profile for the virtual site,
        /// then a tenant client built from that profile reads the settings. Three entries are added
        /// to those settings, so Add throws if any of those keys is already present.
        /// </summary>
        private IDictionary<string, object> GetTenantConfig()
        {
            if (_observer == null)
            {
                // This will happen when single tenant plugin did not create an instance.
                StaticLogHelper<StaticFmaLogBuilder>.TraceErr("MultiTenantCloudProvider.GetTenantConfig: Cannot lookup tenant information as we are not paired with an identity provider.");
                return null;
            }

            try
            {
                // Returns null outside the cloud; the next call then throws, and the catch below
                // handles it.
                var mtUserDataStoreClient = CreateDataStoreClientForMTUser(_mtUserVirtualSiteDescriptor);

                StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("MultiTenantCloudProvider.GetTenantConfig: retrieving admin creds for sharded virtual site: {0} ", _virtualSiteId);
                ObviNexAuthenticationProfile obviNexAuthenticationProfile =
            mtUserDataStoreClient.GetAdminCredentialsForVirtualSiteId(_virtualSiteId);

                // A missing profile or an empty CustomerId counts as a failure. The exception
                // thrown below goes to the catch, which may return the last configuration.
                if (obviNexAuthenticationProfile != null && !string.IsNullOrEmpty(obviNexAuthenticationProfile.CustomerId))
                {
                    StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("MultiTenantCloudProvider.GetTenantConfig: customerId={0}", obviNexAuthenticationProfile.CustomerId);

                    var tenantDataStoreSettings = DataStoreSettings.Get();
                    StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("MultiTenantCloudProvider.GetTenantConfig: DataStore ControlPlane={1} URI={0}", tenantDataStoreSettings.Uri.ToString(), tenantDataStoreSettings.ControlPlaneId);

                    var tenantDataStoreClient = new DataStoreClient(tenantDataStoreSettings.Uri.ToString(), tenantDataStoreSettings.ControlPlaneId, obviNexAuthenticationProfile);

                    var settings = tenantDataStoreClient.GetCwcSettings();

                    var serviceKeyParameters = new ServiceKeyParameters
                    {
                        ServiceName = obviNexAuthenticationProfile.ServiceName,
                        InstanceId = obviNexAuthenticationProfile.InstanceId,
                        SigningKey = obviNexAuthenticationProfile.ServiceKey
                    };

                    settings.Add("ServiceKeyParameters", serviceKeyParameters);
                    // nameof yields the key "CustomerId".
                    settings.Add(nameof(obviNexAuthenticationProfile.CustomerId), obviNexAuthenticationProfile.CustomerId);
                    settings.Add("VirtualSiteId", _virtualSiteId.ToString());

                    // Updated only on success, so after a failed fetch the id of the last good
                    // tenant remains.
                    _tenantId = obviNexAuthenticationProfile.CustomerId;

                    return settings;
                }
                else
                {
                    var msg = $"MultiTenantCloudProvider.GetTenantConfig: Failed to get adminKeys from Datastore using GetAdminKeysForVirtualSiteId for virtualSiteId: '{_virtualSiteId}'";
                    StaticLogHelper<StaticFmaLogBuilder>.TraceErr(msg);
                    throw new Exception(msg);
                }

            }
            catch (Exception ex)
            {
                // Plugin always initializes the provider with the cloud settings. If there is an exception at any point while retriving the 
                // tenant specific settings, we log the error and continue to use the settings for the last known customer. 

                var isLastUsedConfigAvailable = _lastUsedConfiguration != null;
                var errMessage = $"MultiTenantCloudProvider.GetTenantConfig: Failed to get configuration from cloud datastore, isLastUsedConfigAvailable={isLastUsedConfigAvailable}.";
                StaticLogHelper<StaticFmaLogBuilder>.TraceErr("{0}. Exception {1}", errMessage, ex);
                // With no earlier configuration, as on the first load, the original exception is
                // rethrown to the caller.
                if (isLastUsedConfigAvailable)
                {
                    return (_lastUsedConfiguration);
                }
                else
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// A shallow key/value comparison. If either dictionary is null the result is false, even
        /// when both are null. For example, {"A":1,"B":2} and {"B":2,"A":1} are equal, while
        /// dictionaries of 2 and 3 entries fail on the count check. Keys are looked up through the
        /// second dictionary's comparer.
        /// </summary>
        public static bool IsEqual<TKey, TValue>(string tenantId, IDictionary<TKey, TValue> first, IDictionary<TKey, TValue> second)
        {
            if (first == null || second == null)
            {
                StaticLogHelper<StaticFmaLogBuilder>.TraceMsg($"[{tenantId}] MultiTenantCloudProvider.{nameof(IsEqual)}: One of the dictionaries is null");
                return false;
            }

            if (first.Count != second.Count)
            {
                StaticLogHelper<StaticFmaLogBuilder>.TraceMsg($"[{tenantId}] MultiTenantCloudProvider.{nameof(IsEqual)}: The number of elements in the dictionaries are different");
                return false;
            }

            foreach (var kvp in first)
            {
                TValue secondValue;
                // With equal counts, finding every key of the first in the second means the key
                // sets match.
                if (!second.TryGetValue(kvp.Key, out secondValue))
                {
                    StaticLogHelper<StaticFmaLogBuilder>.TraceMsg($"[{tenantId}] MultiTenantCloudProvider.{nameof(IsEqual)}: {kvp.Key} not found in the second dictionary");
                    return false;
                }

                if (!EqualityComparer<TValue>.Default.Equals(kvp.Value, secondValue))
                {
                    StaticLogHelper<StaticFmaLogBuilder>.TraceMsg($"[{tenantId}] MultiTenantCloudProvider.{nameof(IsEqual)}: {kvp.Key} - {kvp.Value} != {secondValue} not found in the second dictionary");
                    return false;
                }
            }

            StaticLogHelper<StaticFmaLogBuilder>.TraceMsg($"[{tenantId}] MultiTenantCloudProvider.{nameof(IsEqual)}: Both the dictionaries are identical");
            return true;
        }

        public string GetTenantId()
        {
            return _tenantId;
        }

        /// <summary>
        /// A null descriptor in the cloud yields a default client; outside the cloud the result is
        /// always null.
        /// </summary>
        public static DataStoreClient CreateDataStoreClientForMTUser(IVirtualSiteDescriptor mtUserVirtualSiteDescriptor)
        {
            if (FmaEnv.IsCloud)
            {
                if (mtUserVirtualSiteDescriptor == null)
                {
                    StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("MultiTenantCloudProvider.CreateDataStoreClientForMTUser: creating default datastore client");
                    return new DataStoreClient();
                }

                StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("MultiTenantCloudProvider.CreateDataStoreClientForMTUser: creating datastore client using MT User's virtual site descriptor");
                return mtUserVirtualSiteDescriptor.GetDataStoreClient();
            }

            StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("MultiTenantCloudProvider.CreateDataStoreClientForMTUser: OnPrem returns null");

            return null;
        }

        /// <summary>
        /// Standard dispose pattern; the class has no finalizer to suppress, but the call is
        /// harmless.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }


        private void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    // Clears _keepMonitoring first, so a tick in flight does not rearm a timer
                    // that is about to be disposed.
                    StopMonitoring();

                    // Lock only while disposing the refresh timer.
                    // StopMonitoring will take the above lock again. Taken twice to avoid changes in _refreshTimer reference while dispose.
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
