namespace Obrotro.Fma.Sdk.InterServiceManager
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Net;
    using System.Runtime.CompilerServices;
    using System.Security.Principal;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.Threading;
    using EdgeServerModels = Obrotro.Fma.Sdk.InterServiceManager.SharedTypes.EdgeServer;
    using Obrotro.Fma.Sdk.InterServiceManager.ServiceDiscovery;
    using Obrotro.Fma.Sdk.InterServiceManager.SharedTypes;
    using Obrotro.Fma.Sdk.InterServiceManager.Types;
    using Obrotro.Fma.Sdk.Utilities;
    using Obrotro.Fma.Sdk.Utilities.Logging;
    using Obrotro.Xaxd.Authentication.Interfaces;
    using Obrotro.Xaxd.Authentication.Profiles;
    using Obrotro.Xaxd.DistributedTracing;
    using Zone = Obrotro.Fma.Sdk.InterServiceManager.SharedTypes.Zone;

    public sealed class InterServiceManagerCloudTrust : IInterServiceManager, IZoneAndEdgeServer, IDisposable
    {
        private static readonly ObrotroActivitySource IsmActivitySource = new ObrotroActivitySource(typeof(InterServiceManagerCloudTrust));
        private readonly ServiceFamily ccsServiceFamily = new ServiceFamily("Config", "InterService", 2, 2);

        private readonly object cacheLock = new object();
        private readonly object firstRefreshLock = new object();
        private Timer refreshTimer;

        /// <summary>
        /// Cached serviceInstances of most of specified ServiceFamilies
        /// </summary>
        private CachedServiceInstance[] cachedServiceInstances = Array.Empty<CachedServiceInstance>();

        /// <summary>
        /// Cached Site IP Addresses
        /// </summary>
        private IPAddress[] cachedSiteIPAddresses = Array.Empty<IPAddress>();

        /// <summary>
        /// Cached Zones
        /// </summary>
        private Zone[] cachedZones = Array.Empty<Zone>();

        /// <summary>
        /// Cached PrimaryZoneUid
        /// </summary>
        private Guid cachedPrimaryZoneUid;

        /// <summary>
        /// Cached EdgeServers
        /// </summary>
        private EdgeServerModels[] cachedEdgeServers = Array.Empty<EdgeServerModels>();

        /// <summary>
        /// Cached Zone UID of the zone whose controllerSid list contains the local machine SID
        /// </summary>
        private Guid cachedlocalZoneUid;

        /// <summary>
        /// True once the first cachedCsServiceInstances recovery has been attempted
        /// </summary>
        private volatile bool firstRefreshDone = false;

        /// <summary>
        /// Leave 1 if the code is currently refreshing the cache, eg because the RefreshPeriod has elapsed. 
        /// Use Interlocked.Read to get the value atomically before reading it.
        /// </summary>
        private long refreshInProgress = 0;

        private IWcfClientBase<IConfigurationServiceApi> ccsClient;
        private TimeSpan refreshPeriod;
        private readonly TimeSpan refreshPeriodSetting;
        private readonly TimeSpan initialRefreshPeriodSetting;
        private readonly TimeSpan initialRefreshDurationSetting;
        private readonly TimeSpan suspensionDurationSetting;
        private bool useInitialRefreshPeriod;
        private readonly IFmaLog log;
        private readonly string computerSid;
        private readonly string hostName;
        private readonly string serviceSid;
        private volatile bool firstServiceDiscoveryDone = false;
        private bool fetchEdgeServers = false;

        /// <summary>
        /// Thread: Timer
        /// Occurs when rediscovery is due.
        /// </summary>
        /// <param name="state">state is not used.</param>
#pragma warning disable CA1801
        private void OnRefresh(object state)
        {
            // IMPORTANT: it is possible that this runs before ISM is initialized. 
            // For example if Initialize() is used to set ccsServiceInstances, and the first call to GetServiceInstance never finds a healthy instance and keeps using the default


            this.log.TraceEntryExit("InterServiceManagerCloudTrust.OnRefresh enter");
            try
            {
                // Initialized is read under cacheLock because InitializeInternal and Terminate
                // write it under that lock. The timer can fire after Terminate has reset the
                // state.
                lock (this.cacheLock)
                {
                    if (!this.Initialized)
                    {
                        this.log.TraceErr("InterServiceManagerCloudTrust.OnRefresh called before initialization");
                        return;
                    }
                }

                try
                {
                    this.RefreshCache();
                }
                catch (Exception ex)
                {
                    this.log.TraceErr("InterServiceManagerCloudTrust.OnRefresh RefreshCache failed: {0}", ex);

                    // reset the flag to 0 manually, because a RefreshCache may not be able to complete successfully
                    _ = Interlocked.CompareExchange(ref this.refreshInProgress, 0, 1);
                }
            }
            finally
            {
                // This runs after every tick, including the early return and failed refreshes.
                // Once RefreshCacheInternal clears useInitialRefreshPeriod, the timer moves from
                // the initial period to the standard one. The RefreshPeriod setter only
                // reschedules when the value really changes.
                this.RefreshPeriod = this.useInitialRefreshPeriod ? this.initialRefreshPeriodSetting : this.refreshPeriodSetting;
                this.log.TraceEntryExit("InterServiceManagerCloudTrust.OnRefresh exit");
            }
        }
#pragma warning restore CA1801

#pragma warning disable CA1031
        /// <summary>
        /// Thread: Any thread that accesses ISM-CloudTrust
        /// </summary>
        private void PopulateCacheIfRequired()
        {
            // After the first refresh, we can assume that there exist cached service instances, so no need for further synchronization
            if (this.firstRefreshDone)
            {
                return;
            }

            this.log.TraceEntryExit("InterServiceManagerCloudTrust.PopulateCacheIfRequired enter, first refresh needed");

            // Need to synchronize the first refresh
            lock (this.firstRefreshLock)
            {
                this.log.TraceMsg("InterServiceManagerCloudTrust.PopulateCacheIfRequired lock acquired");
                // Double-checked: another thread may have finished the first refresh while this
                // one was waiting for the lock.
                if (!this.firstRefreshDone)
                {
                    try
                    {
                        // If a timer refresh is running, this returns without waiting. The caller
                        // may then go on to FilterAndSort against the cache as it stood before,
                        // and can get NoMatchingServiceInstanceException.
                        if (Interlocked.Read(ref this.refreshInProgress) == 0)
                        {
                            this.RefreshCache();
                        }
                    }
                    catch (Exception ex)
                    {
                        this.log.TraceErr("InterServiceManagerCloudTrust.PopulateCacheIfRequired RefreshCache failed: {0}", ex);
                        // RefreshCache already clears the flag it set when it fails; this is a
                        // second guard.
                        this.refreshInProgress = 0;
                        // The exception is rethrown so the caller sees that the first population
                        // failed. The next caller takes the lock and tries again.
                        throw;
                    }
                }
            }

            this.log.TraceEntryExit("InterServiceManagerCloudTrust.PopulateCacheIfRequired first refresh complete");
        }
#pragma warning restore CA1031

#pragma warning disable CA1031
        /// <summary>
        /// Calls the ccs to retrieve the ccs service instances and stores them in the local cache.
        /// </summary>
        /// <param name="configServiceApi">The configuration service api client that was used to retrieve data</param>
        private void RefreshCacheInternal(IConfigurationServiceApi configServiceApi)
        {
            using Activity activity = IsmActivitySource.StartActivity($"{typeof(InterServiceManagerCloudTrust).FullName}/RefreshCacheInternal Call");
            try
            {
                // The whole registry list for the virtual site is fetched, covering all families.
                // FilterAndSort and Filter then choose the family.
                ServiceInstance[] newCachedServiceInstances = this.ServiceDiscovery.GetServiceInstances(this.VirtualSiteId.ToString()).ToArray();

                // An empty list counts as a failure. The catch below then leaves the previous
                // cachedServiceInstances in place rather than wiping the cache.
                if (newCachedServiceInstances.Length == 0)
                {
                    throw new NoServiceDiscoveryException();
                }

                /*
				 * The cachedSiteIPAddresses & ServiceDiscovery stuff was introduced to support zip-over-http.
				 * Out of paranoia, we've left it as is.  However, we really don't need this until some entity calls ism.SiteIPAddresses.
				 */

                int newInstances = 0;
                int reusedInstances = 0;
                CachedServiceInstance[] newCachedCsServiceInstances = newCachedServiceInstances.Select(
                    (newServiceInstance) =>
                    {
                        // Existing CachedServiceInstance objects are reused when the
                        // ServiceInstance is Equal to one already cached, so the FailureTime
                        // tracked for that instance carries over from one refresh to the next.
                        // This read of cachedServiceInstances is not done under cacheLock.
                        var existingServiceInstance = this.cachedServiceInstances?.FirstOrDefault(c => c.ServiceInstance.Equals(newServiceInstance));
                        var newCachedServiceInstance = existingServiceInstance ?? new CachedServiceInstance(newServiceInstance, InterServiceManagerType.IsmCloudTrust);
                        if (existingServiceInstance == null)
                        {
                            newInstances++;
                            this.log.TraceMsg("InterServiceManagerCloudTrust.RefreshCacheInternal: new service instance {0}", newCachedServiceInstance.Trace());
                        }
                        else
                        {
                            reusedInstances++;
                        }

                        return newCachedServiceInstance;
                    }).ToArray();
                this.log.TraceMsg("InterServiceManagerCloudTrust.RefreshCacheInternal: reused service instances {0}, new service instances {1}", reusedInstances, newInstances);

                // This branch runs once, on the first refresh where discovery is initialized.
                // FirstServiceDiscoveryUtcTime, the base for the initial-period timing below, is
                // set only here.
                if (!this.firstServiceDiscoveryDone && this.ServiceDiscovery.Initialized)
                {
                    this.firstServiceDiscoveryDone = true;
                    this.FirstServiceDiscoveryUtcTime = DateTime.UtcNow;
                    this.log.TraceMsg("InterServiceManagerCloudTrust.RefreshCacheInternal: Got the first list of '{0}' services from service discovery", newCachedCsServiceInstances.Length);
                }
                else
                {
                    // The RefreshPeriod iss changed after initialization (10 min by default) to save resource
                    // The SuspensionDuration is changed as well (33*10 = 5.5 min by default)
                    TimeSpan elapsedTime = DateTime.UtcNow - this.FirstServiceDiscoveryUtcTime;
                    // For example, if initialRefreshDuration is 5 minutes, the first refresh after
                    // 5 minutes have passed since the first discovery switches the refresh period
                    // to the standard one. The same refresh swaps SuspensionDuration from the
                    // initial value to suspensionDurationSetting. The new period takes effect in
                    // the finally block of OnRefresh.
                    if (this.useInitialRefreshPeriod && elapsedTime > this.initialRefreshDurationSetting)
                    {
                        this.useInitialRefreshPeriod = false;
                        this.log.TraceMsg("InterServiceManagerCloudTrust.RefreshCacheInternal: Ism is initialized for {0} seconds, switch to standard RefreshPeriod", elapsedTime.TotalSeconds);
                        this.SuspensionDuration = this.suspensionDurationSetting;
                    }
                }

                // This check always passes, because an empty list has already been thrown above.
                // It still keeps the cache from ever being replaced with an empty array.
                if (newCachedCsServiceInstances.Length > 0)
                {
                    // Update the cache
                    lock (this.cacheLock)
                    {
                        this.cachedServiceInstances = newCachedCsServiceInstances;
                    }
                }
            }
            catch (Exception ex)
            {
                activity.RecordException(ex, false);
                // It is not an error not to find any service instances.
                this.log.TraceErr("InterServiceManagerCloudTrust.RefreshCacheInternal: Failed to find any service instances from service discovery, will retain the old list and try again in {0}s. Exception: {1}", (int)this.RefreshPeriod.TotalSeconds, ex);
            }

            try
            {
                // Update cache for Zones
                Zone[] zones = configServiceApi?.GetZones();
                Guid newPrimaryZoneUid = Guid.Empty;
                if (zones != null && zones.Length > 0)
                {
                    log.TraceMsg("InterServiceManagerCloudTrust.RefreshCacheInternal: Retrieved {0} zones.", zones.Length);
                    // Needs one zone with IsPrimary set. First throws if there is none, and the
                    // catch below then skips the zone, edge server and IP updates for this round.
                    newPrimaryZoneUid = zones.First(z => z.IsPrimary).Uid;
                    log.TraceMsg("InterServiceManagerCloudTrust.RefreshCacheInternal: Retrieved PrimaryZoneUid {0}", newPrimaryZoneUid);
                }
                else
                {
                    zones = Array.Empty<Zone>();
                }

                // Primary zone, zone list and local zone are swapped together under one lock, so
                // readers never see a local zone worked out from a different zone list.
                // GetZoneForController takes cacheLock again, which is allowed because Monitor
                // locks are re-entrant.
                lock (this.cacheLock)
                {
                    this.cachedPrimaryZoneUid = newPrimaryZoneUid;
                    this.cachedZones = zones;
                    // If this machine's SID is in no zone, this falls back to the new primary zone
                    // uid.
                    this.cachedlocalZoneUid = this.GetZoneForController(this.computerSid); // is only supposed to change when cachedZones change, so updating here
                }

                // Fetch EdgeServers
                if (this.fetchEdgeServers)
                {
                    EdgeServerModels[] newEdgeServers = configServiceApi?.GetEdgeServers();
                    if (newEdgeServers != null && newEdgeServers.Length > 0)
                    {
                        foreach (var es in newEdgeServers)
                        {
                            log.TraceMsg("InterServiceManagerCloudTrust.RefreshCacheInternal: Edge server {0}", es.Trace());
                        }
                    }
                    else
                    {
                        newEdgeServers = Array.Empty<EdgeServerModels>();
                    }

                    // Update cache for EdgeServer
                    lock (this.cacheLock)
                    {
                        this.cachedEdgeServers = newEdgeServers;
                    }
                }

                // Update cache for IPAddresses
                IPAddress[] newCachedSiteIPAddresses = this.RetrieveSiteIPAddresses()?.ToArray();
                if (newCachedSiteIPAddresses != null)
                {
                    foreach (var ip in newCachedSiteIPAddresses)
                    {
                        this.log.TraceMsg("InterServiceManagerCloudTrust.RefreshCacheInternal: Site IP Address '{0}'", ip);
                    }

                    lock (this.cacheLock)
                    {
                        this.cachedSiteIPAddresses = newCachedSiteIPAddresses;
                    }
                }
            }
            catch (Exception ex)
            {
                activity.RecordException(ex, false, "NoZonesAndEdgeServersException");
                this.log.TraceErr("InterServiceManagerCloudTrust.RefreshCacheInternal: Refresh failed with error {0}", ex);
            }
        }
#pragma warning restore CA1031

        /// <summary>
        /// Thread: Any thread servicing a FMA service; Consumer thread
        /// </summary>
        /// <param name="family">Filter for service family</param>
        /// <returns>A list of Service instance sorted by priority</returns>
        /// <exception cref="NoMatchingServiceInstanceException">no matching instance in cache</exception>
#pragma warning disable CA1826
        private IEnumerable<CachedServiceInstance> FilterAndSort(ServiceFamily family, IReadOnlyCollection<ServiceInstance> alreadyTriedInstances)
        {
            // The whole ranking is done under cacheLock, so the cache and the zone uids it reads
            // stay the same throughout.
            lock (this.cacheLock)
            {
                // Filter to get the related services only
                IEnumerable<CachedServiceInstance> serviceInstances = this.cachedServiceInstances
                    .Where(service => service.ServiceInstance.InterfaceType == family.InterfaceType)
                    .Where(service => service.ServiceInstance.ServiceType == family.ServiceTypeName)
                    .Where(service => service.ServiceInstance.Version >= family.MinVersion)
                    .Where(service => service.ServiceInstance.Version <= family.MaxVersion);

                // Throws NoMatchingServiceInstanceException when no instance of the family is
                // cached, and AllMatchingServiceInstancesFailedException when every one is
                // suspended or has already been tried. The result is ordered with the oldest
                // FailureTime first, and the groups below keep that order.
                var preferdInstacnes = this.FilterActiveInstances(serviceInstances, family, alreadyTriedInstances).ToList();

                // Do the more preferd sort
                var sameContainerPreferedInstances = preferdInstacnes.Where(s => s.ServiceInstance.RunningInContainer()).ToList();
                var notSameContainerPreferedInstances = preferdInstacnes.Where(s => !s.ServiceInstance.RunningInContainer()).ToList();
                // Counts as the same host when the address contains
                // InterServiceManagerHost.HostAddress as a substring, ignoring case.
                var sameContainerInstances = sameContainerPreferedInstances.Where(s => s.ServiceInstance.Address.IndexOf(InterServiceManagerHost.HostAddress, StringComparison.OrdinalIgnoreCase) >= 0).ToList();
                var differentContainerInstances = sameContainerPreferedInstances.Where(s => s.ServiceInstance.Address.IndexOf(InterServiceManagerHost.HostAddress, StringComparison.OrdinalIgnoreCase) < 0).ToList();
                var instanceOnLocalHost = notSameContainerPreferedInstances.FirstOrDefault(s =>
                {
                    // UriBuilder is used because it also accepts an address that has no scheme.
                    // The host is compared with the DNS host name taken in the constructor.
                    var uriObj = new UriBuilder(s.ServiceInstance.Address);
                    return string.Compare(uriObj.Host, this.hostName, StringComparison.OrdinalIgnoreCase) == 0;
                });

                // An instance whose SID is in no zone is placed in the primary zone. When the
                // local zone is the primary zone, these are all included here.
                var remoteInstancesInZone = preferdInstacnes.Where(s => this.GetZoneForController(s) == this.cachedlocalZoneUid).ToList();
                List<CachedServiceInstance> sortedInstances = new List<CachedServiceInstance>();

                if (sameContainerInstances.Count > 0)
                {
                    log.TraceMsg("InterServiceManagerCloudTrust.FilterAndSort: Found {0} serviceInstance registered from adjacent container, give them priority", sameContainerInstances.Count);
                    sortedInstances.AddRange(sameContainerInstances);
                }

                if (instanceOnLocalHost != null)
                {
                    remoteInstancesInZone.Remove(instanceOnLocalHost);

                    log.TraceMsg("InterServiceManagerCloudTrust.FilterAndSort: Found 1 serviceInstance registered from local services, give it priority");
                    sortedInstances.Add(instanceOnLocalHost);
                }

                if (differentContainerInstances.Count > 0)
                {
                    log.TraceMsg("InterServiceManagerCloudTrust.FilterAndSort: Found {0} serviceInstance registered from container on different host, give them priority", differentContainerInstances.Count);
                    sortedInstances.AddRange(differentContainerInstances);
                }

                sortedInstances.AddRange(remoteInstancesInZone);

                // Primary-zone instances come last, and only when this machine is in some other
                // zone. Instances in other non-primary zones are never returned.
                if (this.cachedlocalZoneUid != this.cachedPrimaryZoneUid)
                {
                    sortedInstances.AddRange(preferdInstacnes.Where(s => this.GetZoneForController(s) == this.cachedPrimaryZoneUid));
                }

                return sortedInstances;
            }
        }

        /// <summary>
        /// Return a list of active service instances
        /// </summary>
        /// <param name="serviceInstances">Service instances to filter by pulled out the active service instances</param>
        /// <param name="family">Service Family for logging use only</param>
        /// <param name="alreadyTriedInstances">List of already tried service instances which will be excluded from the return result</param>
        /// <returns>List of active service instances</returns>
        private IEnumerable<CachedServiceInstance> FilterActiveInstances(IEnumerable<CachedServiceInstance> serviceInstances, ServiceFamily family, IReadOnlyCollection<ServiceInstance> alreadyTriedInstances)
        {
            List<CachedServiceInstance> serviceInstanceList = serviceInstances.ToList();
            if (serviceInstanceList.Count == 0)
            {
                this.log.TraceMsg("InterServiceManagerCloudTrust.FilterActiveInstances cachedServiceInstances");
                foreach (CachedServiceInstance cachedServiceInstance in this.cachedServiceInstances)
                {
                    this.log.TraceMsg("    {0}", cachedServiceInstance.Trace());
                }

                this.log.TraceErr("InterServiceManagerCloudTrust.FilterActiveInstances: NoMatchingServiceInstance for {0}. Check that the service type, interface type and version match.", family.Trace());
                throw new NoMatchingServiceInstanceException();
            }

            // Filter out the unhealthy instances
            IEnumerable<CachedServiceInstance> activeServiceInstances = serviceInstanceList.Where(service => service.FailureTime + this.SuspensionDuration < DateTime.UtcNow);

            // Remove already tried service instances
            if (alreadyTriedInstances != null && alreadyTriedInstances.Count > 0)
            {
                activeServiceInstances = activeServiceInstances.Where(cachedServiceInstance => !alreadyTriedInstances.Contains(cachedServiceInstance.ServiceInstance));
            }

            activeServiceInstances = activeServiceInstances.OrderBy(service => service.FailureTime);

            List<CachedServiceInstance> activeServiceInstancesResult = activeServiceInstances.ToList();
            if (activeServiceInstancesResult.Count == 0)
            {
                this.log.TraceMsg("InterServiceManagerCloudTrust.FilterActiveInstances cachedServiceInstances");
                foreach (CachedServiceInstance cachedServiceInstance in this.cachedServiceInstances)
                {
                    this.log.TraceMsg("    {0}", cachedServiceInstance.Trace());
                }

                this.log.TraceErr("InterServiceManagerCloudTrust.FilterActiveInstances: AllMatchingServiceInstancesFailedException for {0}. Check that the service type, interface type and version match.", family.Trace());

                // Cached service instances must have been updated now. Reset it so that we will start attempting them again
                foreach (CachedServiceInstance cachedServiceInstance in this.cachedServiceInstances)
                {
                    cachedServiceInstance.Reset();
                }

                throw new AllMatchingServiceInstancesFailedException();
            }

            return activeServiceInstancesResult;
        }

        /// <summary>
        /// Filter the serviceInstance from the cache based on the input family
        /// </summary>
        /// <param name="family">Filter for service family</param>
        /// <returns>A list of Service instance</returns>
        private IEnumerable<CachedServiceInstance> Filter(ServiceFamily family)
        {
            // ToArray copies the result while the lock is held, so callers enumerate a snapshot
            // and not the live array.
            lock (this.cacheLock)
            {
                // Filter to get the accepted services only
                return this.cachedServiceInstances
                    .Where(service => service.ServiceInstance.InterfaceType == family.InterfaceType)
                    .Where(service => service.ServiceInstance.ServiceType == family.ServiceTypeName)
                    .Where(service => service.ServiceInstance.Version >= family.MinVersion)
                    .Where(service => service.ServiceInstance.Version <= family.MaxVersion).ToArray();
            }
        }

        /// <summary>
        /// Initialises the inter service manager.
        /// </summary>
        /// <param name="computerSid">computerSid</param>
        /// <param name="log">logging delegate</param>
        /// <param name="virtualSiteId">Virtual InterServiceManager SiteId guid; use Guid.Empty for single site deployments</param>
        /// <param name="authProfile">Auth profile for sdk binding client, can be null, in which case not used</param>
        /// <param name="serviceSid">Connection's Service Sid</param>
        /// <param name="interServiceManagerHost">InterServiceManager host</param>
        /// <param name="refreshPeriodSetting">Period between cache refreshes of the service registry</param>
        /// <param name="initialRefreshPeriodSetting">
        /// Period between cache refreshes of the service registry before ISM is fully initialized. 
        /// It is recommended that this be shorter than the standard refresh period.
        /// </param>
        /// <param name="suspensionDuration">How long to remove the service instance from the LBer if it is no longer registered with the registry (this ignores the case when the registry is not reachable)</param>
        /// <param name="initialSuspensionDuration">How long to remove the service instance from the LBer the first time it is unsuccessfully called (note that this ignores the case when the registry is not reachable)</param>
        /// <param name="initialRefreshDuration">
        /// Duration from ISM startup for which the initial RefreshPeriod should be applied.
        /// Note that there is no requirement for these to be spaced in the same way as the refreshPeriodSetting and initialRefreshPeriodSetting.
        /// </param>
        public InterServiceManagerCloudTrust(
            string computerSid, 
            IFmaLog log,
            Guid virtualSiteId,
            ObviNexAuthenticationProfile authProfile,
            SecurityIdentifier serviceSid,
            InterServiceManagerHost interServiceManagerHost,
            TimeSpan refreshPeriodSetting,
            TimeSpan initialRefreshPeriodSetting,
            TimeSpan suspensionDuration,
            TimeSpan initialSuspensionDuration,
            TimeSpan initialRefreshDuration) : this(computerSid, log, () => false, virtualSiteId, authProfile, serviceSid, interServiceManagerHost, refreshPeriodSetting, initialRefreshPeriodSetting, suspensionDuration, initialSuspensionDuration, initialRefreshDuration)
        {
        }

        /// <summary>
        /// Initialises the inter service manager.
        /// </summary>
        /// <param name="computerSid">computerSid</param>
        /// <param name="log">logging delegate</param>
        /// <param name="isThisServiceTrusted">Function that returns true if this service is considered trusted</param>
        /// <param name="virtualSiteId">Virtual InterServiceManager SiteId guid; use Guid.Empty for single site deployments</param>
        /// <param name="authProfile">Auth profile for sdk binding client, can be null, in which case not used</param>
        /// <param name="serviceSid">Connection's Service Sid</param>
        /// <param name="interServiceManagerHost">InterServiceManager host</param>
        /// <param name="refreshPeriodSetting">Period between cache refreshes of the service registry</param>
        /// <param name="initialRefreshPeriodSetting">
        /// Period between cache refreshes of the service registry before ISM is fully initialized. 
        /// It is recommended that this be shorter than the standard refresh period.
        /// </param>
        /// <param name="suspensionDuration">How long to remove the service instance from the LBer if it is no longer registered with the registry (this ignores the case when the registry is not reachable)</param>
        /// <param name="initialSuspensionDuration">How long to remove the service instance from the LBer the first time it is unsuccessfully called (note that this ignores the case when the registry is not reachable)</param>
        /// <param name="initialRefreshDuration">
        /// Duration from ISM startup for which the initial RefreshPeriod should be applied.
        /// Note that there is no requirement for these to be spaced in the same way as the refreshPeriodSetting and initialRefreshPeriodSetting.
        /// </param>
        private InterServiceManagerCloudTrust(
            string computerSid,
            IFmaLog log,
            Func<bool> isThisServiceTrusted,
            Guid virtualSiteId,
            ObviNexAuthenticationProfile authProfile,
            SecurityIdentifier serviceSid,
            InterServiceManagerHost interServiceManagerHost,
            TimeSpan refreshPeriodSetting,
            TimeSpan initialRefreshPeriodSetting,
            TimeSpan suspensionDuration,
            TimeSpan initialSuspensionDuration,
            TimeSpan initialRefreshDuration)
        {
            using Activity activity = IsmActivitySource.StartActivity($"{typeof(InterServiceManagerCloudTrust).FullName}/InterServiceManagerCloudTrust Call");
            try
            {
                // ArgumentException is used for an empty SID. Null and empty are rejected the same
                // way.
                if (string.IsNullOrEmpty(computerSid))
                {
                    throw new ArgumentException(nameof(computerSid));
                }

                if (log is null)
                {
                    throw new ArgumentNullException(nameof(log));
                }
            }
            catch (Exception ex)
            {
                activity.RecordException(ex, true, "ArgumentNullException");
                throw;
            }

            log.TraceEntryExit("Enter:InterServiceManagerCloudTrust.Constructor computerSid:{0}, VirtualSiteId:{1}, RefreshPeriodSetting:{2}", computerSid, virtualSiteId, refreshPeriodSetting);
            this.Initialized = false;
            this.FirstServiceDiscoveryUtcTime = DateTime.MinValue;
            this.VirtualSiteId = virtualSiteId;
            this.VirtualSiteIdHeader = MessageHeader.CreateHeader("VirtualSiteId", "http://www.obrotro.com/fmaplatform/VirtualSiteId", virtualSiteId.ToString());
            this.log = log;
            this.computerSid = computerSid;
            this.serviceSid = serviceSid?.ToString();
            // The initial suspension applies until the initial refresh duration has passed. After
            // that, RefreshCacheInternal swaps in suspensionDuration.
            this.SuspensionDuration = initialSuspensionDuration;
            this.suspensionDurationSetting = suspensionDuration;
            this.IsThisServiceTrusted = isThisServiceTrusted;
            this.AuthenticationProfile = authProfile;
            this.InterServiceManagerHost = interServiceManagerHost;

            // Does a DNS lookup of the local name while the object is being built. It throws if
            // resolution fails. The fully qualified result is what FilterAndSort compares against.
            this.hostName = Dns.GetHostEntry(Dns.GetHostName()).HostName;  // hostname == windows hostname
            this.firstRefreshDone = false;
            this.useInitialRefreshPeriod = true;
            this.refreshPeriodSetting = refreshPeriodSetting;
            this.initialRefreshPeriodSetting = initialRefreshPeriodSetting;
            this.initialRefreshDurationSetting = initialRefreshDuration;
            // The timer starts on the initial period, and OnRefresh moves it to the standard one.
            this.refreshPeriod = this.initialRefreshPeriodSetting;
        }

        #region properties

        public IAuthenticationProfile AuthenticationProfile { get; }

        public bool IsInitialServiceDiscoveryDone
        {
            get
            {
                try
                {
                    // Can start a synchronous first refresh. Failures are logged and swallowed, so
                    // this property never throws for that reason.
                    this.PopulateCacheIfRequired();
                }
                catch (Exception ex)
                {
                    this.log.TraceErr("IsInitialServiceDiscoveryDone: Call to PopulateCacheIfRequired failed: {0}", ex);
                }

                return this.firstServiceDiscoveryDone;
            }
        }

        public InterServiceManagerHost InterServiceManagerHost { get; }

        public Func<bool> IsThisServiceTrusted { get; }

        public Guid ServiceGroupUid => Guid.Empty;

        /// <summary>
        /// Gets the virtual machine id based on which we would map calls to right site .
        /// </summary>
        public Guid VirtualSiteId { get; }

        /// <summary>
        /// Gets the service discovery instance.
        /// </summary>
        public IServiceDiscovery ServiceDiscovery { get; private set; }

        /// <summary>
        /// Gets the SOAP header that represents the VirtualSiteId.
        /// </summary>
        public MessageHeader VirtualSiteIdHeader { get; }

        #endregion

        #region interface implementation
        public InterServiceManagerType IsmType => InterServiceManagerType.IsmCloudTrust;
        public SdkBinding SdkBinding => SdkBinding.WSHttp;

        /// <summary>
        /// Gets or sets the period between refreshes of the cache.
        /// Setting this property causes any current schedule to be cancelled and a new one to be initiated.
        /// </summary>
        public TimeSpan RefreshPeriod
        {
            get { return this.refreshPeriod; }
            set
            {
                if (TimeSpan.Compare(this.refreshPeriod, value) != 0)
                {
                    this.log.TraceEntryExit("InterServiceManagerCloudTrust.set_RefreshPeriod value:{0}", value);
                    this.refreshPeriod = value;
                    // Change takes the new value as both the due time and the period, so the next
                    // tick is one full period from now. Before Initialize the timer is null, and
                    // only the stored value changes.
                    this.refreshTimer?.Change(this.refreshPeriod, this.refreshPeriod);
                }
            }
        }

        /// <summary>
        /// Gets or sets the duration for which a service instances stays suspended after an error is encountered when trying to connect and the registry is alive(this ignores the case when the registry is not reachable). 
        /// </summary>
        public TimeSpan SuspensionDuration { get; set; }

        /// <summary>
        /// All registered subset of service instance that could be discovered by the ism
        /// </summary>
        public IEnumerable<ServiceInstance> RegisteredServiceInstances
        {
            get
            {
                lock (this.cacheLock)
                {
                    return cachedServiceInstances.Select(csi => csi.ServiceInstance).ToList();
                }
            }
        }

        /// <summary>
        /// Site IP Addresses. e.g. The private and public IPs of the Controller
        /// </summary>
        public IEnumerable<IPAddress> SiteIPAddresses
        {
            get
            {
                lock (this.cacheLock)
                {
                    // Returns the cached array itself, not a copy. Each refresh replaces the whole
                    // array, so a reader keeps the version it got.
                    return this.cachedSiteIPAddresses;
                }
            }
        }

        /// <summary>
        /// Zones
        /// </summary>
        public IEnumerable<Zone> Zones
        {
            get
            {
                lock (this.cacheLock)
                {
                    return this.cachedZones;
                }
            }
        }

        /// <summary>
        /// Primary Zone UID
        /// </summary>
        public Guid PrimaryZoneUid
        {
            get
            {
                lock (this.cacheLock)
                {
                    return this.cachedPrimaryZoneUid;
                }
            }
        }

        /// <summary>
        /// Gets Local Zone Uid, return primaryZoneUid if this machine not found in all zone
        /// </summary>
        public Guid LocalZoneUid
        {
            get
            {
                lock (this.cacheLock)
                {
                    return this.cachedlocalZoneUid;
                }
            }
        }

        /// <summary>
        /// Gets the active zone of a controller service instance.
        /// </summary>
        /// <param name="controllerSid">controllerSid</param>
        /// <returns>Guid</returns>
        public Guid GetZoneForController(string controllerSid)
        {
            lock (this.cacheLock)
            {
                // Falls back to the primary zone uid for an unknown or null SID. When there are no
                // zones, that is Guid.Empty.
                return this.cachedZones.FirstOrDefault(z => z.ControllerSids.Contains(controllerSid))?.Uid ?? this.PrimaryZoneUid;
            }
        }

        /// <summary>
        /// The EdgeServers
        /// </summary>
        public IEnumerable<EdgeServerModels> EdgeServers
        {
            get
            {
                // The first read turns on edge server fetching and refreshes synchronously. If a
                // refresh is already running, RefreshCache returns at once and this read may get
                // an empty list. The flag is not protected by a lock.
                if (!this.fetchEdgeServers)
                {
                    this.log.TraceMsg("EdgeServers: Calling RefreshCache");
                    this.fetchEdgeServers = true;
                    try
                    {
                        this.RefreshCache();
                    }
                    catch (Exception ex)
                    {
                        // The flag is cleared so that the next read tries again.
                        this.fetchEdgeServers = false;
                        this.log.TraceErr("EdgeServers: Call to RefreshCache failed: {0}", ex);
                        throw;
                    }
                }

                lock (this.cacheLock)
                {
                    return (this.cachedEdgeServers ?? Array.Empty<EdgeServerModels>()).ToList();
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether or not interServiceManager has Initialized
        /// </summary>
        public bool Initialized { get; private set; }

        /// <summary>
        /// Last time the Ism was initialized using ServiceDiscovery
        /// </summary>
        public DateTime FirstServiceDiscoveryUtcTime { get; private set; }

        /// <summary>
        /// Logging
        /// </summary>
        public IFmaLog Logger => this.log;

        /// <summary>
        /// Gets the EdgeServers in Zone
        /// </summary>
        /// <param name="zoneUid">Zone ID</param>
        /// <returns>IEnumerable</returns>
        public IEnumerable<EdgeServerModels> GetEdgeServersInZone(Guid zoneUid)
        {
            // Reading EdgeServers here can start a synchronous refresh.
            return this.EdgeServers.Where(s => s.ZoneUid == zoneUid);
        }

#pragma warning disable CA1031
        /// <summary>
        /// Queries FMA CCS to refresh the cache cachedCsServiceInstances and cached EdgeServer.
        /// </summary>
        public void RefreshCache()
        {
            // Only one refresh runs at a time: the flag goes from 0 to 1 here, and a caller that
            // finds it already at 1 returns at once without waiting. So a caller can come back
            // before the cache holds any data. The flag is set back to 0 when this method ends,
            // also when an exception escapes RefreshCacheInternal(null).
            if (Interlocked.CompareExchange(ref this.refreshInProgress, 1, 0) == 1)
            {
                // Another thread is already refreshing the cache, so just exit back to where we came from.
                this.log.TraceMsg("InterServiceManagerCloudTrust.RefreshCache already in progress, return");
                return;
            }
            
            try
            {
                lock (this.cacheLock)
                {
                    if (this.ccsClient == null)
                    {
                        this.ccsClient = new WcfClientBase<IConfigurationServiceApi>(
                            this,
                            this.ccsServiceFamily,
                            this.log);
                    }
                }

                try
                {
                    // RefreshCacheInternal is given the CCS client proxy so that zones and edge
                    // servers can be read. Service instances always come from ServiceDiscovery,
                    // whether or not the WCF call works.
                    this.ccsClient.RegisteredCallAndRetry(this.RefreshCacheInternal, nameof(RefreshCacheInternal));
                }
                catch (Exception ex)
                {
                    this.log.TraceMsg("InterServiceManagerCloudTrust.RefreshCache failed using WCF, throws exception {0}; Try refreshing the cache using other ServiceRegistry discovery", ex.Message);

                    // There could be issue with the client, but we may never need it if the other discovery layers works; call it anyway
                    this.RefreshCacheInternal(null);
                }

                // After the first refresh, we can access all other fields without needing to use a lock.
                if (!this.firstRefreshDone && this.firstServiceDiscoveryDone)
                {
                    this.firstRefreshDone = true;
                    this.log.TraceMsg("InterServiceManagerCloudTrust.RefreshCache first refresh done");
                }
            }
            finally
            {
                // CompareExchange from 1 to 0 leaves the flag alone if Terminate has already set it to
                // 0.
                Interlocked.CompareExchange(ref this.refreshInProgress, 0, 1);
            }
        }
#pragma warning restore CA1031

        /// <summary>
        /// Initialise the instance. This should be called once prior to any other calls
        /// </summary>
        /// <param name="serviceGroupUid">Unique Id for the group of services that this manager belongs to.</param>
        /// <param name="serviceDiscovery">Service Discovery instance used to query the Service Registry for service instances.</param>
        public void Initialize(Guid serviceGroupUid, IServiceDiscovery serviceDiscovery)
        {
            using (new MethodLogger(this.log, "InterServiceManagerCloudTrust.Initialize"))
            {
                // Initialized only becomes true once ServiceDiscovery is set, so this has to be
                // assigned before InitializeInternal.
                this.ServiceDiscovery = serviceDiscovery ?? throw new ArgumentNullException(nameof(serviceDiscovery));

                // The seed list is asked for CCS version 2, matching ccsServiceFamily. A null
                // result is allowed, and the cache is then filled only by discovery.
                ServiceInstance[] newCachedCsServiceInstances = this.ServiceDiscovery.GetServiceInstances(
                                                                        this.VirtualSiteId.ToString(),
                                                                        "Config",
                                                                        null,
                                                                        "InterService",
                                                                        2)?.ToArray();
                this.InitializeInternal(newCachedCsServiceInstances);
            }
        }

        /// <summary>
        /// Terminates the Inter Service Manager.
        /// </summary>
        public void Terminate()
        {
            using (new MethodLogger(this.log, "InterServiceManagerCloudTrust.Terminate"))
            {
                // Locks are taken in the order firstRefreshLock then cacheLock, the same nesting
                // PopulateCacheIfRequired can reach. Zones, edge servers and IP addresses are
                // kept.
                lock (this.firstRefreshLock)
                {
                    lock (this.cacheLock)
                    {
                        if (this.refreshTimer != null)
                        {
                            this.refreshTimer.Dispose();
                            this.refreshTimer = null;
                        }

                        this.cachedServiceInstances = Array.Empty<CachedServiceInstance>();

                        this.ccsClient = null;
                        this.firstRefreshDone = false;
                        // Clearing this while a refresh is still running allows a new refresh to
                        // start at the same time. The CompareExchange at the end of the old one
                        // then does nothing.
                        this.refreshInProgress = 0;
                        this.Initialized = false;
                        this.firstServiceDiscoveryDone = false;
                        this.FirstServiceDiscoveryUtcTime = DateTime.MinValue;
                        this.useInitialRefreshPeriod = true;
                    }
                }
            }
        }
        #endregion

        #region InterServiceManager non-WCF methods
        /// <summary>
        /// Used by KU to change the ServiceRegisty discovery settings from LDAP to remote HTTP
        /// </summary>
        /// <param name="serviceDiscovery">ServiceDiscovery</param>
        /// <returns>Service instances to registry from caller</returns>
        public IEnumerable<ServiceInstance> Reset(IServiceDiscovery serviceDiscovery)
        {
            using (new MethodLogger(this.log, "InterServiceManagerCloudTrust.Reset"))
            {
                // The old discovery is disposed only after Terminate has stopped the timer, so a
                // tick cannot use it mid-dispose. The new one is in place before Terminate runs.
                var disposable = (IDisposable)this.ServiceDiscovery;
                this.ServiceDiscovery = serviceDiscovery ?? throw new ArgumentNullException(nameof(serviceDiscovery));
                this.Terminate();
                disposable?.Dispose();
                ServiceInstance[] newCachedCsServiceInstances = this.ServiceDiscovery.GetServiceInstances(
                                                                        this.VirtualSiteId.ToString(),
                                                                        "Config",
                                                                        null,
                                                                        "InterService",
                                                                        2)?.ToArray();
                // Initialized was cleared by Terminate, so this restarts the timer and uses the
                // new discovery's CCS list as the seed.
                this.InitializeInternal(newCachedCsServiceInstances);
                try
                {
                    this.RefreshCache();
                }
                catch (Exception ex)
                {
                    this.log.TraceMsg("InterServiceManagerCloudTrust.Reset: Failed to RefreshCache for now, exception: {0}", ex.Message);
                }

                // After a failed refresh this returns whatever seed InitializeInternal cached,
                // which may be empty.
                var retVal = this.Filter(this.ccsServiceFamily).Select(s => s.ServiceInstance).ToList();
                this.log.TraceMsg("InterServiceManagerCloudTrust.Reset: refreshed configInterServiceInstance");
                foreach (var s in retVal)
                {
                    this.log.TraceMsg("    {0}", s.Trace());
                }

                return retVal;
            }
        }

        /// <summary>
        /// Gets the CS ServiceInstances
        /// </summary>
        /// <returns>IEnumerable{ServiceInstance}</returns>
        public IEnumerable<ServiceInstance> RetrieveCsServiceInstances()
        {
            this.log.TraceEntryExit("Enter:InterServiceManagerCloudTrust.RetrieveCsServiceInstances");
            if (!this.Initialized)
            {
                return Enumerable.Empty<ServiceInstance>();
            }

            return this.Filter(this.ccsServiceFamily).Select(s => s.ServiceInstance)
                .Where(s =>
                    {
                        var endpointRegistrationEnabled = true;

                        Dictionary<string, string> metadataMap = s.MetadataMap;
                        if (metadataMap != null)
                        {
                            // Instances with no metadata, no ServiceDiscoveryType key or a value
                            // that does not parse are kept. Only a parsed type other than
                            // CcServiceDiscovery is dropped.
                            if (metadataMap.TryGetValue("ServiceDiscoveryType", out var serviceDiscoveryType))
                            {
                                if (Enum.TryParse<ServiceDiscoveryType>(serviceDiscoveryType, true, out var value))
                                {
                                    if (value != ServiceDiscoveryType.CcServiceDiscovery)
                                    {
                                        this.log.TraceMsg("ResetConfigurationServiceLocation is not registering endpoint {0} to CCS because it is not coming from a CcServiceDiscovery", s.Address);
                                        endpointRegistrationEnabled = false;
                                    }
                                    else
                                    {
                                        this.log.TraceMsg("ResetConfigurationServiceLocation is registering endpoint {0} coming from a CcServiceDiscovery", s.Address);
                                    }
                                }
                            }
                        }

                        return endpointRegistrationEnabled;
                    });
        }

        /// <summary>
        /// Retrieves siteIpAddresses
        /// </summary>
        /// <returns>returns empty set if registry is empty</returns>
        public IEnumerable<IPAddress> RetrieveSiteIPAddresses()
        {
            this.log.TraceEntryExit("Enter:InterServiceManagerCloudTrust.RetrieveSiteIPAddresses");

            if (!this.Initialized)
            {
                return Enumerable.Empty<IPAddress>();
            }

            var hosts = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            // We need the set of hosts for all service instances, to determine site IP addresses.
            foreach (var serviceInstance in this.RegisteredServiceInstances)
            {
                // Don't use serviceInstance.Host to figure out the host, 
                // since this can be the url of a proxy (HAProxy or RProxy), 
                // so it only returns the "host" part of that url, which is not an actual hostname.
                hosts.Add(new Uri(serviceInstance.Address).DnsSafeHost);
            }

            // Now work out the actual site IP addresses for all the hosts.
            var sitesIPs = new List<IPAddress>(hosts.Count);
            foreach (var host in hosts)
            {
                try
                {
                    // A host that fails to resolve is logged and skipped, so the result can be
                    // partial or empty. Distinct removes addresses shared by several hosts.
                    sitesIPs.AddRange(Dns.GetHostAddresses(host));
                }
                catch (Exception e)
                {
                    this.log.TraceMsg("Could not resolve addresses for host {0}: {1}", host, e);
                }
            }

            return sitesIPs.Distinct();
        }
        #endregion

        #region IsmA spec methods

        /// <summary>
        /// Authenticates this service to another peer
        /// </summary>
        /// <param name="callerSid">Caller service Sid</param>
        /// <returns>True if the fma agent is trusted</returns>
        public bool IsServiceTrusted(string callerSid)
        {
            log.TraceEntryExit("Enter:InterServiceManagerCloudTrust.IsServiceTrusted callerSid:{0}", callerSid);
            using Activity activity = IsmActivitySource.StartActivity($"{typeof(InterServiceManagerCloudTrust).FullName}/IsServiceTrusted Call");
            try
            {
                if (string.IsNullOrEmpty(callerSid))
                {
                    log.TraceErr("InterServiceManagerCloudTrust.IsServiceTrusted called with null or empty sid.");
                    throw new ArgumentException("sid must not be null or empty", nameof(callerSid));
                }
                // Every caller that gets past these checks counts as trusted; callerSid is only
                // checked for being non-empty.
                if (!this.Initialized)
                {
                    log.TraceErr("InterServiceManagerCloudTrust.IsServiceTrusted called before being initialized.");
                    throw new InitializationException();
                }
            }
            catch (Exception ex)
            {
                activity.RecordException(ex, true, "NullSidOrNotInitialized");
                throw;
            }

            return true;
        }

        public bool IsPeerServiceTrusted(string callerSid)
        {
            // The sid of all service instances on a cloud controller is the same. Therefore, they will all be able to trust each other after they pass authentication
            return this.IsServiceTrusted(callerSid);
        }

        public bool IsInterServiceTrusted(string callerSid)
        {
            // The sid of all service instances on a cloud controller is the same. Therefore, they will all be able to trust each other after they pass authentication
            return this.IsServiceTrusted(callerSid);
        }

        /// <summary>
        /// Checks this machine is and was registered in the underlying discovery layers when it was built
        /// </summary>
        /// <returns>True if this machine was registered in the underlying layers, i.e. is a proper member of this site; False otherwise</returns>
        public bool IsThisMachineRegistered()
        {
            log.TraceEntryExit("Enter:InterServiceManager.IsThisMachineRegistered computerSid:{0}", computerSid);
            if (!this.Initialized)
            {
                log.TraceErr("InterServiceManagerCloudTrust.IsThisMachineRegistered called before being initialized.");
                throw new InitializationException();
            }

            return true;
        }
        #endregion

        #region InterServiceManager WCF methods

        /// <summary>
        /// Creates an WCF client which connects to a service matching the supplied service type and min/max versions
        /// <example code lang="csharp">
        /// <![CDATA[
        /// Using(IWcfClientBase<ICustomInterface> customInterfaceClient = interServiceManager.GetClient<ICustomInterface>("ConfigService", "InterService", majorVersion1, majorVersion2))
        /// {
        ///    customInterfaceClient.RegisteredCallAndRetry(customInterface => customInterface.CustomInterfaceCall(), "CustomInterfaceCall");
        /// }
        /// ]]>
        /// </example>
        /// </summary>
        /// <typeparam name="T">The WCF type to create. The type name must end in 'T'. This method will return a client of type 'T - T'</typeparam>
        /// <param name="serviceTypeName">The name of the FMA service family to connect to</param>
        /// <param name="interfaceType">The type of interface to connect to. Use the standard interface names in the types</param>
        /// <param name="minMajorVersion">the inclusive minimum version of the service family to connect to.</param>
        /// <param name="maxMajorVersion">the inclusive maximum version of the service family to connect to.</param>
        /// <returns>An WCF client which connects to a service within the given family.</returns>
        public IWcfClientBase<T> GetClient<T>(string serviceTypeName, string interfaceType, int minMajorVersion, int maxMajorVersion)
            where T : class
        {
            using Activity activity = IsmActivitySource.StartActivity(
                $"{typeof(T).FullName}/GetClient Call",
                ActivityKind.Client);
            try
            {
                if (string.IsNullOrEmpty(serviceTypeName))
                {
                    throw new ArgumentException("serviceTypeName must not be null or empty", nameof(serviceTypeName));
                }

                if (string.IsNullOrEmpty(interfaceType))
                {
                    throw new ArgumentException("interfaceType must not be null or empty", nameof(interfaceType));
                }

                // Equal versions are allowed. The range includes both ends, as in the filters.
                if (maxMajorVersion < minMajorVersion)
                {
                    throw new ArgumentException("maxMajorVersion must be equal or larger than minMajorVersion");
                }

                this.log.TraceEntryExit(
                    "Enter:InterServiceManagerCloudTrust.GetClient T:{4} serviceTypeName:{0}, interfaceType:{1} minMajorVersion:{2} maxMajorVersion:{3}",
                    serviceTypeName,
                    interfaceType,
                    minMajorVersion,
                    maxMajorVersion,
                    typeof(T));
            }
            catch (Exception ex)
            {
                activity.RecordException(ex, true, "ArgumentNullException");
                throw;
            }

            var serviceFamily = new ServiceFamily(serviceTypeName, interfaceType, minMajorVersion, maxMajorVersion);
            // Each call creates a new client. The caller owns it and has to dispose it.
            return new WcfClientBase<T>(this, serviceFamily, this.log);
        }

        #endregion

        #region proprietary methods

        public void Dispose()
        {
            this.Terminate();
            ((IDisposable)this.ServiceDiscovery)?.Dispose();
        }
        public CachedServiceInstance GetPreferredServiceInstance(ServiceFamily serviceFamily)
        {
            return this.GetPreferredServiceInstance(serviceFamily,null);
        }

        /// <summary>
        /// Gets the best service of the specified family.
        /// </summary>
        /// <param name="serviceFamily">The service family.</param>
        /// <param name="alreadyTriedInstances">The list of instances already tried and unsuccessful</param>
        /// <returns>ServiceInstance</returns>
        public CachedServiceInstance GetPreferredServiceInstance(ServiceFamily serviceFamily, IReadOnlyCollection<ServiceInstance> alreadyTriedInstances)
        {
            this.log.TraceEntryExit("Enter:InterServiceManagerCloudTrust.GetPreferredServiceInstance serviceFamily:{0}", serviceFamily.Trace());
            // Can block on the first synchronous refresh and rethrow if it fails.
            this.PopulateCacheIfRequired();

            lock (this.cacheLock)
            {
                // Returns null when every ranked group is empty but some matching instances are
                // active, for example when they are all in a zone that is neither local nor
                // primary.
                var preferredServiceInstance = this.FilterAndSort(serviceFamily, alreadyTriedInstances).FirstOrDefault();
                this.log.TraceMsg("InterServiceManagerCloudTrust.GetPreferredServiceInstance preferredServiceInstance:{0}", preferredServiceInstance != null ? preferredServiceInstance.Trace() : " none found");
                return preferredServiceInstance;
            }
        }
        /// <summary>
        /// Gets all the peer service information of a particular service family.
        /// </summary>
        /// <param name="serviceFamily">The service family.</param>
        /// <returns>The Service</returns>
        public IEnumerable<CachedServiceInstance> GetPeerServiceInstances(ServiceFamily serviceFamily)
        {
            this.log.TraceEntryExit("Enter:InterServiceManagerCloudTrust.GetAllServiceInstances serviceFamily:{0}", serviceFamily.Trace());
            this.PopulateCacheIfRequired();

            lock (this.cacheLock)
            {
                var services = this.Filter(serviceFamily).ToList();
                this.log.TraceMsg("InterServiceManagerCloudTrust.GetAllServiceInstances pre-filtered");
                foreach (var si in services)
                {
                    this.log.TraceMsg("    {0}", si.Trace());
                }

                // filter out services without serviceInstanceUid - CSS sends most of them over but it doesnt make much sense to put together an ISM call requiring that
                services = services.Where(si => si.ServiceInstance.ServiceInstanceUid != Guid.Empty).ToList();

                // filter out non-https services (working around http LBer bug) (but if https services are not available, they will come back). (Bug 688513)
                var httpsServices = services.Where(si => si.ServiceInstance.Address.StartsWith(Uri.UriSchemeHttps, StringComparison.InvariantCultureIgnoreCase)).ToList();
                // HTTPS instances are preferred. Only when none exist are plain HTTP instances
                // kept.
                if (httpsServices.Count > 0)
                {
                    services = httpsServices;
                }

                // If both primary zone and local zone are same, then we don't need to filter the services
                if (this.LocalZoneUid != this.PrimaryZoneUid)
                {
                    services = services.Where(si => new Guid[] { this.LocalZoneUid, this.PrimaryZoneUid }.Contains(this.GetZoneForController(si))).ToList();
                }

                this.log.TraceMsg("InterServiceManagerCloudTrust.GetAllServiceInstances filtered");
                foreach (var si in services)
                {
                    this.log.TraceMsg("    {0}", si.Trace());
                }

                return services;
            }
        }
        /// <summary>
        /// Gets the active zone of a service instance.
        /// </summary>
        /// <param name="cachedInstance">CachedServiceInstance</param>
        /// <returns>Guid</returns>
        private Guid GetZoneForController(CachedServiceInstance cachedInstance)
        {
            return this.GetZoneForController(cachedInstance.ServiceInstance.ServiceAccountSid);
        }

        /// <summary>
        /// Internal Initializer
        /// </summary>
        /// <param name="ccsServiceInstances">The set of config service instances that have been returned from the registry</param>
        private void InitializeInternal(IEnumerable<ServiceInstance> ccsServiceInstances)
        {
            this.log.TraceEntryExit("Enter:InterServiceManagerCloudTrust.InitializeInternal");
            CachedServiceInstance[] newCachedCsServiceInstances = null;

            // The seed list passes the same family filters as ccsServiceFamily. Duplicates in the
            // input each get their own CachedServiceInstance.
            if (ccsServiceInstances != null && ccsServiceInstances.Any())
            {
                // Filter the list of user supplied CCS services
                newCachedCsServiceInstances = ccsServiceInstances
                    .Where(service => service.InterfaceType == this.ccsServiceFamily.InterfaceType)
                    .Where(service => service.ServiceType == this.ccsServiceFamily.ServiceTypeName)
                    .Where(service => service.Version >= this.ccsServiceFamily.MinVersion)
                    .Where(service => service.Version <= this.ccsServiceFamily.MaxVersion)

                    // Create CachedServiceInstance to countain retry info. This could be a problem if we get duplicate service instances
                    .Select(service => new CachedServiceInstance(service, InterServiceManagerType.IsmCloudTrust))
                    .ToArray();
            }

            lock (this.cacheLock)
            {
                // An empty or wholly filtered seed leaves the existing cache alone rather than
                // clearing it.
                if (newCachedCsServiceInstances != null && newCachedCsServiceInstances.Length > 0)
                {
                    this.cachedServiceInstances = newCachedCsServiceInstances;
                }
                else
                {
                    this.log.TraceMsg("InterServiceManager.InitializeInternal: No valid ccsServiceInstances provided. IsmCloudTrust will rely exclusively on ServiceRegistry discovery");
                }

                // The timer is only created on the change to Initialized, so calling Initialize
                // again does not start a second timer.
                if (!this.Initialized && this.ServiceDiscovery != null)
                {
                    this.Initialized = true;

                    // Start the refresh schedule
                    using (ActivityHelper.HideCurrentActivity())
                    {
                        // The first tick comes after 1 second, then at RefreshPeriod. The current
                        // activity is hidden so that timer refreshes are not traced as children of
                        // the caller's activity.
                        this.refreshTimer = new Timer(this.OnRefresh, null, TimeSpan.FromSeconds(1), this.RefreshPeriod);
                    }

                    //RefreshCache is currently called in PopulateCacheIfRequired.
                    //So Ism.FirstServiceDiscoveryTime is noly set after first fetch of services from the registry or settting Auth Callback Url.  
                }
            }
        }

        #endregion
    }
}
