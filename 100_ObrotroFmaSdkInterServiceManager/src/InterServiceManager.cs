using Obrotro.Fma.Sdk.InterServiceManager.ServiceDiscovery;
using Obrotro.Fma.Sdk.InterServiceManager.SharedTypes;
using Obrotro.Fma.Sdk.InterServiceManager.Types;
using Obrotro.Fma.Sdk.Utilities;
using Obrotro.Fma.Sdk.Utilities.Logging;
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.ServiceModel;
using System.ServiceModel.Channels;
using Obrotro.Xaxd.Wcf.Client.Core;
using Obrotro.Xaxd.DistributedTracing;
using System.Threading;
using Obrotro.Xaxd.Authentication.Profiles;
using Obrotro.Xaxd.Authentication.Interfaces;

namespace Obrotro.Fma.Sdk.InterServiceManager
{
    /// <summary>
    /// Provides access to the underlying DDC services that are not discovered via service discovery.
    /// </summary>
    public sealed class InterServiceManager : IInterServiceManager
        , IZoneAndEdgeServer, IDisposable
    {
        private readonly ServiceFamily ccsServiceFamily = new ServiceFamily("Config", "InterService", 2, 2);
        private readonly object cacheLock = new object();
        private readonly object firstRefreshLock = new object();
        private Timer refreshTimer = null;
        private CachedServiceInstance[] cachedServiceInstances = Array.Empty<CachedServiceInstance>();
        private IPAddress[] cachedSiteIPAddresses = Array.Empty<IPAddress>();
        private string[] cachedInterServiceAccountSids = Array.Empty<string>();
        private string[] cachedPeerServiceAccountSids = Array.Empty<string>();
        private Guid cachedPrimaryZoneUid = Guid.Empty;
        private Guid cachedlocalZoneUid = Guid.Empty;
        private Zone[] cachedZones = Array.Empty<Zone>();
        private EdgeServer[] cachedEdgeServers = Array.Empty<EdgeServer>();
        private bool fetchEdgeServers = false;
        /// <summary>
        /// This value is recomputed in InitializeInternal, so a change in the cloud flag takes
        /// effect on the next initialization.
        /// </summary>
        private bool checkServiceGroupUid = CheckServiceGroupUid();
        private WcfClientBase<IConfigurationServiceApi> ccsClient = null;
        private readonly ConcurrentDictionary<string, DateTime> untrustedMachines = new ConcurrentDictionary<string, DateTime>();
        private const int DefaultBlackListPeriod = 1;
        private TimeSpan refreshPeriod;
        private readonly TimeSpan refreshPeriodSetting;
        private readonly TimeSpan initialRefreshPeriodSetting;
        private readonly TimeSpan suspensionDurationSetting;
        private volatile bool firstRefreshDone = false;
        private long refreshInProgress = 0;
        private bool useInitialRefreshPeriod;
        private readonly IFmaLog log = null;
        private readonly string computerSid = null;
        private volatile bool firstServiceDiscoveryDone = false;

        // called periodically to update the cache
        private void OnRefresh(object state)
        {
            log.TraceEntryExit($"{nameof(InterServiceManager)}.{nameof(OnRefresh)} enter");

            try
            {
                // Only the Initialized check holds cacheLock. RefreshCache takes the lock itself,
                // briefly, and must not run I/O while holding it.
                lock (cacheLock)
                {
                    if (!Initialized)
                    {
                        log.TraceErr($"{nameof(InterServiceManager)}.{nameof(OnRefresh)} " +
                            "called before initialization");
                        return;
                    }
                }

                //call RefreshCache to update the cache
                try
                {
                    RefreshCache();
                }
                catch (Exception e)
                {
                    log.TraceErr("{0}.{1} {2} failed: {3}",
                        nameof(InterServiceManager), nameof(OnRefresh), nameof(RefreshCache), e);
                }
            }
            finally
            {
                // Always revert to the regular refresh rate
                RefreshPeriod = useInitialRefreshPeriod ? initialRefreshPeriodSetting : refreshPeriodSetting;
            }
        }

        private void PopulateCacheIfRequired()
        {
            // This fast path reads the volatile flag without a lock. Once the first refresh has
            // succeeded, later callers never block on firstRefreshLock.
            if (firstRefreshDone)
                return;

            log.TraceEntryExit($"{nameof(InterServiceManager)}.{nameof(PopulateCacheIfRequired)}" +
                " enter, first refresh needed");

            lock (firstRefreshLock)
            {
                log.TraceMsg($"{nameof(InterServiceManager)}.{nameof(PopulateCacheIfRequired)} " +
                    "lock acquired");

                if (!firstRefreshDone)
                {
                    try
                    {
                        // If this thread is the one calling RefreshCache, let it
                        if (Interlocked.Read(ref refreshInProgress) != Thread.CurrentThread.ManagedThreadId)
                            RefreshCache();
                    }
                    catch (Exception e)
                    {
                        log.TraceErr($"{nameof(InterServiceManager)}.{nameof(PopulateCacheIfRequired)} " +
                            $"{nameof(RefreshCache)} failed: {{0}}", e);

                        // Let next thread (if any) do the attempt
                        refreshInProgress = 0;

                        throw;
                    }
                }
            }

            log.TraceEntryExit($"{nameof(InterServiceManager)}.{nameof(PopulateCacheIfRequired)}" +
                " first refresh complete");
        }

        /// <summary>
        /// Checks if group uid should be validated.
        /// </summary>
        /// <returns></returns>
        public static bool CheckServiceGroupUid()
        {
            // don't check on Cloud; for Cloud, no cross-site communication is supported
            return !FmaEnv.IsCloud;
        }

        private void RefreshCacheInternal(IConfigurationServiceApi configServiceApi)
        {
            ServiceInstance[] serviceInstances;
            string[] serviceAccountSids, peerServiceAccountSids;
            Guid primaryZoneUid;
            Zone[] zones;
            EdgeServer[] edgeServers = null;
            IPAddress[] siteIPAddresses;

            try
            {
                //get group uid
                if (checkServiceGroupUid)
                {
                    // The group uid check runs on every refresh, so a configuration service that
                    // moves to a different group makes every refresh fail while the old cache
                    // stays in use.
                    var remoteServiceGroupUid = configServiceApi.GetServiceGroupUid();
                    if (remoteServiceGroupUid != ServiceGroupUid)
                    {
                        log.TraceErr($"{nameof(InterServiceManager)}.{nameof(RefreshCacheInternal)}: {nameof(IncompatibleServiceGroupUidException)} " +
                            "{0}:{1} {2}:{3}",
                            nameof(ServiceGroupUid), ServiceGroupUid,
                            "remoteServiceGroupUid", remoteServiceGroupUid
                            );
                        throw new IncompatibleServiceGroupUidException(ServiceGroupUid, remoteServiceGroupUid);
                    }
                }

                //get service instances
                serviceInstances = ServiceDiscovery.GetServiceInstances(VirtualSiteId.ToString())?.ToArray();
                // An empty discovery result fails the refresh before anything is cached, so the
                // previous instance list stays in place.
                if (serviceInstances == null || serviceInstances.Length == 0)
                {
                    log.TraceErr($"{nameof(InterServiceManager)}.{nameof(RefreshCacheInternal)}: {nameof(NoServiceInstanceException)} {nameof(ccsClient.CurrentServiceInstance.ServiceInstance.Address)}:{{0}}",
                        ccsClient.CurrentServiceInstance.ServiceInstance.Address);
                    throw new NoServiceInstanceException(ccsClient.CurrentServiceInstance.ServiceInstance.Address);
                }

                // get zones
                if ((zones = configServiceApi.GetZones()) != null && zones.Length > 0)
                {
                    log.TraceMsg($"{nameof(InterServiceManager)}.{nameof(RefreshCacheInternal)} " +
                        $"retrieved {zones.Length} zones.");
                    // First throws if a non-empty zone list contains no primary zone. The
                    // exception aborts the whole refresh and keeps the previous cache.
                    primaryZoneUid = zones.First(z => z.IsPrimary).Uid;
                    log.TraceMsg($"{nameof(InterServiceManager)}.{nameof(RefreshCacheInternal)} " +
                        $"retrieved {nameof(PrimaryZoneUid)} {primaryZoneUid}");
                }
                else
                {
                    zones = Array.Empty<Zone>();
                    primaryZoneUid = Guid.Empty;
                }

                // get edge servers
                if (fetchEdgeServers)
                {
                    if ((edgeServers = configServiceApi.GetEdgeServers()) != null && edgeServers.Length > 0)
                    {
                        log.TraceMsg($"{nameof(InterServiceManager)}.{nameof(RefreshCacheInternal)} " +
                            $"retrievedEdgeServers");

                        foreach (EdgeServer edgeServer in edgeServers)
                        {
                            log.TraceMsg("    {0}", edgeServer.Trace());
                        }
                    }
                    else
                    {
                        // no edge servers
                        edgeServers = Array.Empty<EdgeServer>();
                    }
                }

                string[] ccsSids = serviceInstances.Select(serviceInstance => serviceInstance.ServiceAccountSid).ToArray();

                // get service data
                serviceAccountSids = configServiceApi.GetInterServiceAccountSids() ?? new string[] { };
                peerServiceAccountSids = configServiceApi.GetPeerServiceAccountSids() ?? new string[] { };

                // Each instance's service account SID is merged into both trust lists, so any
                // discovered controller is trusted even when the explicit SID lists returned are
                // empty. Union also removes duplicates.
                if (ccsSids != null)
                {
                    serviceAccountSids = ccsSids.Union(serviceAccountSids).ToArray();
                    peerServiceAccountSids = ccsSids.Union(peerServiceAccountSids).ToArray();
                }

                // Site addresses are resolved from the instances still in the cache, not from the
                // new list, so a new instance's host appears only after the following refresh.
                var siteAddresses = RetrieveSiteIPAddresses();
                // A null result is stored as null and logged as NONE. SiteIPAddresses then returns
                // null rather than an empty sequence.
                siteIPAddresses = siteAddresses == null ? null : siteAddresses.ToArray();

                log.TraceMsg($"{nameof(InterServiceManager)}.{nameof(RefreshCacheInternal)} retrievedServiceInstances");
                foreach (ServiceInstance serviceInstance in serviceInstances)
                {
                    log.TraceMsg("    {0}", serviceInstance.Trace());
                }

                log.TraceMsg($"{nameof(InterServiceManager)}.{nameof(RefreshCacheInternal)} retrievedInterServiceAccountSids");
                foreach (string sid in serviceAccountSids)
                {
                    log.TraceMsg("    {0}", sid);
                }

                log.TraceMsg($"{nameof(InterServiceManager)}.{nameof(RefreshCacheInternal)} retrievedPeerServiceAccountSids");
                foreach (string sid in peerServiceAccountSids)
                {
                    log.TraceMsg("    {0}", sid);
                }

                log.TraceMsg($"{nameof(InterServiceManager)}.{nameof(RefreshCacheInternal)} retrievedSiteIPAddresses");
                if (siteIPAddresses != null)
                {
                    foreach (IPAddress ip in siteIPAddresses)
                    {
                        log.TraceMsg("    {0}", ip);
                    }
                }
                else
                {
                    log.TraceMsg("    NONE");
                }
            }
            catch (Exception e)
            {
                log.TraceErr($"{nameof(InterServiceManager)}.{nameof(RefreshCacheInternal)}: Refresh failed with error {{0}}", e.Message);
                throw;
            }

            // Acquire and keep the lock only for the cache assignments,
            // to prevent locking operations with I/O
            lock (cacheLock)
            {
                // All fields are assigned under one lock, so readers never see zones from one
                // refresh next to instances from another.
                cachedPrimaryZoneUid = primaryZoneUid;
                cachedZones = zones;

                // Determine which zone this machine resides in.
                cachedlocalZoneUid = GetZoneForController(computerSid);

                // Instances are matched with Equals so a surviving entry keeps its
                // CachedServiceInstance object and its failure time. Only new instances start
                // unsuspended. Without this, every refresh would clear all suspensions.
                this.cachedServiceInstances = serviceInstances.Select(
                    newServiceInstance =>
                        // reuse the old instance if possible (since we must preserve the failure time)
                        cachedServiceInstances?.FirstOrDefault(c => c.ServiceInstance.Equals(newServiceInstance))
                                              ?? new CachedServiceInstance(newServiceInstance, InterServiceManagerType.IsmLegacy))
                    .ToArray();
                cachedInterServiceAccountSids = serviceAccountSids;
                cachedPeerServiceAccountSids = peerServiceAccountSids;
                cachedSiteIPAddresses = siteIPAddresses;
                if (fetchEdgeServers)
                {
                    cachedEdgeServers = edgeServers;
                }
                // The switch to the regular refresh period and suspension duration happens only
                // once, after the first refresh that returns at least one instance. Until then the
                // shorter initial settings stay in effect.
                if ((!firstServiceDiscoveryDone) && (cachedServiceInstances != null) && (cachedServiceInstances.Length > 0))
                {
                    firstServiceDiscoveryDone = true;
                    useInitialRefreshPeriod = false;
                    SuspensionDuration = suspensionDurationSetting;
                }
            }
        }

        private IEnumerable<ServiceInstance> RetrieveCsServiceInstancesInternal()
        {
            lock (cacheLock)
            {
                if (ccsClient == null)
                    ccsClient = new WcfClientBase<IConfigurationServiceApi>(this, ccsServiceFamily, log);
            }

            // This runs one call through the retrying client and then filters by the configuration
            // service family. It does not touch the cache.
            return ccsClient.RegisteredCallAndRetry(RetrieveInstances, nameof(RetrieveInstances))
                .Where(service => service.InterfaceType == ccsServiceFamily.InterfaceType)
                .Where(service => service.ServiceType == ccsServiceFamily.ServiceTypeName)
                .Where(service => service.Version >= ccsServiceFamily.MinVersion)
                .Where(service => service.Version <= ccsServiceFamily.MaxVersion)
                .ToList();
        }

        private ServiceInstance[] RetrieveInstances(IConfigurationServiceApi configServiceApi)
        {
            ServiceInstance[] serviceInstances;

            //get group uid
            if (checkServiceGroupUid)
            {
                var remoteServiceGroupUid = configServiceApi.GetServiceGroupUid();
                if (remoteServiceGroupUid != ServiceGroupUid)
                {
                    log.TraceErr($"{nameof(InterServiceManager)}.{nameof(RetrieveInstances)}: {nameof(IncompatibleServiceGroupUidException)} " +
                        $"{nameof(ServiceGroupUid)}:{{0}} remoteServiceGroupUid:{{1}}",
                        ServiceGroupUid,
                        remoteServiceGroupUid
                        );
                    throw new IncompatibleServiceGroupUidException(ServiceGroupUid, remoteServiceGroupUid);
                }
            }

            //get service instances
            serviceInstances = ServiceDiscovery.GetServiceInstances(VirtualSiteId.ToString())?.ToArray();

            log.TraceMsg($"{nameof(InterServiceManager)}.{nameof(RetrieveInstances)} retrievedServiceInstances");
            // If discovery returns null, this loop throws NullReferenceException.
            foreach (ServiceInstance serviceInstance in serviceInstances)
            {
                log.TraceMsg("    {0}", serviceInstance.Trace());
            }

            return serviceInstances;
        }

        /// <summary>
        /// This method will return a list of suitable (active and best-first) ServiceInstances matching the specified family.
        /// </summary>
        /// <param name="family">service family</param>
        /// <param name="alreadyTriedInstances">instances on which the client already failed. Used to avoid trying the same instance repeatedly on retries</param>
        /// <returns>Filtered and sorted list of service instances</returns>
        private IEnumerable<CachedServiceInstance> FilterAndSort(ServiceFamily family, IReadOnlyCollection<ServiceInstance> alreadyTriedInstances)
        {
            lock (cacheLock)
            {
                IEnumerable<CachedServiceInstance> preFiltering = cachedServiceInstances
                    .Where(service => service.ServiceInstance.InterfaceType == family.InterfaceType)
                    .Where(service => service.ServiceInstance.ServiceType == family.ServiceTypeName)
                    .Where(service => service.ServiceInstance.Version >= family.MinVersion)
                    .Where(service => service.ServiceInstance.Version <= family.MaxVersion);

                var streamlinedList = FilterActiveInstances(preFiltering, family, alreadyTriedInstances).ToList();

                var localMachine = streamlinedList.FirstOrDefault(s => s.ServiceInstance.ServiceAccountSid == computerSid);

                // prefer this machine first, then peers in the local zone, then peers in the primary zone.
                var localZonePeersExclMahcine = streamlinedList.Where(s => GetZoneForController(s) == cachedlocalZoneUid).ToList();

                var localZone = new List<CachedServiceInstance>();
                if (localMachine != null)
                {
                    localZonePeersExclMahcine.Remove(localMachine);
                    localZone.Add(localMachine);
                }

                localZone.AddRange(localZonePeersExclMahcine);

                // Without this check, instances in the primary zone would be added twice when it
                // is also the local zone.
                if (cachedlocalZoneUid != cachedPrimaryZoneUid)
                {
                    localZone.AddRange(streamlinedList.Where(s => GetZoneForController(s) == cachedPrimaryZoneUid));
                }

                return localZone.ToArray();
            }
        }

        /// <summary>
        /// This method will return a list of all instances that are not currently suspended, ordered by failure time.
        /// If all instances are suspended, their failure status is reset and an exception is thrown.
        /// </summary>
        /// <param name="serviceInstances">Instances to be considered for filtering.</param>
        /// <param name="family">service family</param>
        /// <param name="alreadyTriedInstances">instances on which the client already failed. Used to avoid trying the same instance repeatedly on retries</param>
        /// <returns></returns>
        private IEnumerable<CachedServiceInstance> FilterActiveInstances(IEnumerable<CachedServiceInstance> serviceInstances, ServiceFamily family, IReadOnlyCollection<ServiceInstance> alreadyTriedInstances)
        {
            List<CachedServiceInstance> serviceInstanceList = serviceInstances.ToList();

            // We shouldn't reach here without any instances, but to safeguard against mistakes later on we fail fast.
            if (serviceInstanceList.Count == 0)
            {
                log.TraceMsg($"{nameof(InterServiceManager)}.{nameof(FilterActiveInstances)} {nameof(cachedServiceInstances)}");
                foreach (CachedServiceInstance serviceInstance in cachedServiceInstances)
                {
                    log.TraceMsg("    {0}", serviceInstance.Trace());
                }

                log.TraceErr(@"{0}.{1}: {2} for {3}. Check that the service type, interface type and version match.",
                    nameof(InterServiceManager), nameof(FilterActiveInstances),
                    "NoMatchingServiceInstance", family.Trace());
                throw new NoMatchingServiceInstanceException();
            }

            // get all instances whose suspension has expired
            IEnumerable<CachedServiceInstance> activeInstances = serviceInstanceList
                // not yet failed
                .Where(service => service.FailureTime + SuspensionDuration < DateTime.UtcNow);

            // Filter out instances tried in the current client invocation, which is expected to call this method multiple times.
            if (alreadyTriedInstances != null && alreadyTriedInstances.Count > 0)
            {
                // alreadyTriedInstances is checked with Contains, so it depends on ServiceInstance
                // equality. Excluded instances are not suspended and come back on the next call.
                activeInstances = activeInstances.Where(cachedInstance => !alreadyTriedInstances.Contains(cachedInstance.ServiceInstance));
            }

            // order by failure time
            activeInstances = activeInstances
                .OrderBy(service => service.FailureTime);

            List<CachedServiceInstance> activeServiceInstances = activeInstances.ToList();
            if (activeServiceInstances.Count == 0)
            {
                log.TraceMsg($"{nameof(InterServiceManager)}.{nameof(FilterActiveInstances)} {nameof(cachedServiceInstances)}");
                foreach (CachedServiceInstance serviceInstance in cachedServiceInstances)
                {
                    log.TraceMsg("    {0}", serviceInstance.Trace());
                }

                log.TraceErr(@"{0}.{1}: {2} for {3}. Check that the service type, interface type and version match.",
                    nameof(InterServiceManager), nameof(FilterActiveInstances),
                    nameof(AllMatchingServiceInstancesFailedException), family.Trace());

                // Reset the failure status so subsequent calls can succeed.
                foreach (CachedServiceInstance serviceInstance in cachedServiceInstances)
                {
                    serviceInstance.Reset();
                }

                throw new AllMatchingServiceInstancesFailedException();
            }

            return activeServiceInstances;
        }

        /// <summary>
        /// This method will return the cached ServiceInstances matching the specified family.
        /// </summary>
        /// <param name="family">service family</param>
        /// <returns>Service instances matching the specified family</returns>
        private IEnumerable<CachedServiceInstance> Filter(ServiceFamily family)
        {
            lock (cacheLock)
            {
                return cachedServiceInstances.Where(service => service.ServiceInstance.InterfaceType == family.InterfaceType)
                    .Where(service => service.ServiceInstance.ServiceType == family.ServiceTypeName)
                    .Where(service => service.ServiceInstance.Version >= family.MinVersion)
                    .Where(service => service.ServiceInstance.Version <= family.MaxVersion)
                    .ToArray();
            }
        }

        /// <summary>
        /// Constructs a new instance of <see cref="InterServiceManager"/>, with a simplified constructor,
        /// where the host service is not considered trusted by others.
        /// </summary>
        /// <param name="computerSid">SID of this machine</param>
        /// <param name="log">logger</param>
        /// <param name="virtualSiteId">The virtual site id for discovery.</param>
        /// <param name="interServiceManagerHost">An <see cref="InterServiceManagerHost"/>, or null if not available.</param>
        /// <param name="refreshPeriodSetting">interval for between cache refreshes</param>
        /// <param name="initialRefreshPeriodSetting">shorter interval for between cache refreshes while initializing</param>
        /// <param name="suspensionDuration">Duration of instance suspension</param>
        /// <param name="initialSuspensionDuration">Shorter duration of suspension for initializing</param>
        public InterServiceManager(
            string computerSid,
            IFmaLog log,
            Guid virtualSiteId,
            InterServiceManagerHost interServiceManagerHost,
            TimeSpan refreshPeriodSetting,
            TimeSpan initialRefreshPeriodSetting,
            TimeSpan suspensionDuration,
            TimeSpan initialSuspensionDuration
) : this(computerSid, log, () => false, virtualSiteId, interServiceManagerHost, refreshPeriodSetting, initialRefreshPeriodSetting, suspensionDuration, initialSuspensionDuration)
        {
        }

        /// <summary>
        /// Constructs a new instance of <see cref="InterServiceManager"/>.
        /// </summary>
        /// <param name="computerSid">SID of this machine</param>
        /// <param name="log">logger</param>
        /// <param name="isThisServiceTrusted">func to determine whether the host service is trusted by others</param>
        /// <param name="virtualSiteId">The virtual site id for discovery.</param>
        /// <param name="interServiceManagerHost">An <see cref="InterServiceManagerHost"/>, or null if not available.</param>
        /// <param name="refreshPeriodSetting">interval for between cache refreshes</param>
        /// <param name="initialRefreshPeriodSetting">shorter interval for between cache refreshes while initializing</param>
        /// <param name="suspensionDuration">Duration of instance suspension</param>
        /// <param name="initialSuspensionDuration">Shorter duration of suspension for initializing</param>
        public InterServiceManager(
            string computerSid,
            IFmaLog log,
            Func<bool> isThisServiceTrusted,
            Guid virtualSiteId,
            InterServiceManagerHost interServiceManagerHost,
            TimeSpan refreshPeriodSetting,
            TimeSpan initialRefreshPeriodSetting,
            TimeSpan suspensionDuration,
            TimeSpan initialSuspensionDuration
)
        {
            if (string.IsNullOrEmpty(computerSid))
                throw new ArgumentException($"{nameof(computerSid)} must not be null or empty", nameof(computerSid));
            if (log is null)
                throw new ArgumentNullException(nameof(log));

            log.TraceEntryExit($"Enter:{nameof(InterServiceManager)}.Constructor " +
                $"{nameof(computerSid)}:{{0}}, {nameof(VirtualSiteId)}:{{1}}", computerSid, virtualSiteId);
            Initialized = false;
            VirtualSiteId = virtualSiteId;
            // This header carries the site id on outgoing calls so that returned services are
            // limited to this site.
            VirtualSiteIdHeader = MessageHeader.CreateHeader("VirtualSiteId", "http://www.obrotro.com/fmaplatform/VirtualSiteId", virtualSiteId.ToString());
            this.log = log;
            this.computerSid = computerSid;
            // Construction starts with the shorter initial suspension and refresh period.
            // RefreshCacheInternal switches both to the regular settings after the first non-empty
            // discovery.
            this.SuspensionDuration = initialSuspensionDuration; // start of with initial suspension duration
            this.suspensionDurationSetting = suspensionDuration;
            IsThisServiceTrusted = isThisServiceTrusted;
            InterServiceManagerHost = interServiceManagerHost;
            this.useInitialRefreshPeriod = true;
            this.refreshPeriodSetting = refreshPeriodSetting;
            this.initialRefreshPeriodSetting = initialRefreshPeriodSetting;
            this.refreshPeriod = initialRefreshPeriodSetting; // start of with initial refresh period
        }

        public IAuthenticationProfile AuthenticationProfile
        {
            get
            {
                // This class does not create an Authentication Profile.
                return null;
            }
        }
        /// <summary>
        /// Gets a bool indicating whether service discovery has returned service instances at least once.
        /// Populates the cache first if this has not been done yet.
        /// </summary>
        public bool IsInitialServiceDiscoveryDone
        {
            get
            {
                try
                {
                    PopulateCacheIfRequired();
                }
                catch (Exception e)
                {
                    log.TraceErr("{0}: Call to {1} failed: {2}", nameof(IsInitialServiceDiscoveryDone), nameof(PopulateCacheIfRequired), e);
                }

                return firstServiceDiscoveryDone;
            }
        }

        /// <summary>
        /// Hosting service used by platform, may be null
        /// </summary>
        public InterServiceManagerHost InterServiceManagerHost { get; }

        /// <summary>
        /// Func that returns true if the host that is using the SDK is a trusted service
        /// </summary>
        public Func<bool> IsThisServiceTrusted { get; }

        /// <summary>
        /// Unique identifier which identifies a logical group of services to call
        /// </summary>
        public Guid ServiceGroupUid { get; private set; }

        /// <summary>
        /// SITE GUID  of the site hosting the ICS instance
        /// </summary>
        public Guid VirtualSiteId { get; }

        /// <summary>
        /// The methods of the class containing the logic for the which services to call and to make sure service is initalized.
        /// </summary>
        public IServiceDiscovery ServiceDiscovery { get; private set; }

        /// <summary>
        /// Header to be added to calls to filter returned services to a specific site.
        /// </summary>
        public MessageHeader VirtualSiteIdHeader { get; }

        public InterServiceManagerType IsmType => InterServiceManagerType.IsmLegacy;

        public SdkBinding SdkBinding => SdkBinding.WSHttp;

        /// <summary>
        /// The interval at which the service cache will be updated, when running.
        /// This value is set by the constructor, or can be updated by setting it to a new value.
        /// </summary>
        public TimeSpan RefreshPeriod
        {
            get => refreshPeriod;
            set
            {
                log.TraceEntryExit($"{nameof(InterServiceManager)}.set_{nameof(RefreshPeriod)} value:{{0}}",
                    value);

                refreshPeriod = value;
                // The timer is always one-shot, with a zero period. Each OnRefresh re-arms it
                // through this setter, so refreshes never overlap, and a new value takes effect
                // from now.
                refreshTimer?.Change(refreshPeriod, TimeSpan.FromSeconds(0));
            }
        }

        /// <summary>
        /// Duration for which a failed service instance is not used
        /// </summary>
        public TimeSpan SuspensionDuration { get; set; }

        /// <summary>
        /// Gets a list of the cached service instances.
        /// </summary>
        public IEnumerable<ServiceInstance> RegisteredServiceInstances
        {
            get
            {
                lock (cacheLock)
                {
                    return cachedServiceInstances.Select(csi => csi.ServiceInstance).ToList();
                }
            }
        }

        /// <summary>
        /// IP addresses of hosts known in this site
        /// </summary>
        public IEnumerable<IPAddress> SiteIPAddresses
        {
            get
            {
                lock (cacheLock)
                {
                    return cachedSiteIPAddresses;
                }
            }
        }

        /// <summary>
        /// Gets the zone(s) of the currently connected site.
        /// </summary>
        public IEnumerable<Zone> Zones
        {
            get
            {
                lock (cacheLock)
                {
                    return cachedZones;
                }
            }
        }

        /// <summary>
        /// Gets the zone uid of the primary zone of the currently connected site.
        /// </summary>
        public Guid PrimaryZoneUid
        {
            get
            {
                lock (cacheLock)
                {
                    return cachedPrimaryZoneUid;
                }
            }
        }

        /// <summary>
        /// Gets the zone uid of the zone in which the host running this SDK resides.
        /// </summary>
        public Guid LocalZoneUid
        {
            get
            {
                lock (cacheLock)
                {
                    return cachedlocalZoneUid;
                }
            }
        }

        /// <summary>
        /// Gets the zone uid for a given controller sid, the uid of the primary zone otherwise.
        /// </summary>
        /// <param name="controllerSid">The controller sid to be matched against zone lists</param>
        /// <returns>The zone uid for a given controller sid, the uid of the primary zone otherwise.</returns>
        public Guid GetZoneForController(string controllerSid)
        {
            lock (cacheLock)
            {
                // A controller SID found in no cached zone falls back to the primary zone uid,
                // which is Guid.Empty before zones are loaded. Both private zone lookups depend on
                // this fallback.
                return cachedZones.FirstOrDefault(z => z.ControllerSids.Contains(controllerSid))?.Uid ?? PrimaryZoneUid;
            }
        }

        /// <summary>
        /// Gets the Edge server(s) of the currently cached list, the Enumerable will be empty if there are no Edge servers.
        /// </summary>
        public IEnumerable<EdgeServer> EdgeServers
        {
            get
            {
                if (!fetchEdgeServers)
                {
                    log.TraceMsg($"{nameof(EdgeServers)}: Calling {nameof(RefreshCache)}");
                    // The flag is set before the refresh so RefreshCacheInternal fetches edge
                    // servers. It goes back to false on failure so the next read tries again.
                    fetchEdgeServers = true;
                    try
                    {
                        RefreshCache();
                    }
                    catch (Exception e)
                    {
                        fetchEdgeServers = false;
                        log.TraceErr("{0}: Call to {1} failed: {2}", nameof(EdgeServers), nameof(RefreshCache), e);
                        throw;
                    }
                }

                lock (cacheLock)
                {
                    // A copy is returned so later refreshes never change a list the caller already
                    // holds.
                    return (cachedEdgeServers ?? Array.Empty<EdgeServer>()).ToList(); // return a copy as the cache can be different when used
                }
            }
        }

        /// <summary>
        /// Gets a bool indicating whether the SDK is initialized and accessible data is populated.
        /// </summary>
        public bool Initialized { get; private set; }

        public IFmaLog Logger => log;

        /// <summary>
        /// Retrieves all edge servers in the zone with the specified UID.
        /// </summary>
        /// <exception cref="Obrotro.Fma.Sdk.InterServiceManager.Types.Exceptions.IncompatibleServiceGroupUidException">Raised if the ServiceGroupUid of the SDK doesn't match the ServiceGroupUid of the remote ICS instance</exception>
        /// <exception cref="System.ServiceModel.Security.SecurityAccessDeniedException">Raised when access denied by the far end, service is likely not trusted.</exception>
        /// <exception cref="Obrotro.Fma.Sdk.InterServiceManager.Types.Exceptions.NoServiceInstanceException">Raised when service discovery returns no service instances.</exception>
        /// <returns></returns>
        public IEnumerable<EdgeServer> GetEdgeServersInZone(Guid zoneUid)
        {
            return EdgeServers.Where(s => s.ZoneUid == zoneUid);
        }

        /// <summary>
        /// Refreshes the cache.
        /// </summary>
        /// <exception cref="Obrotro.Fma.Sdk.InterServiceManager.Types.Exceptions.IncompatibleServiceGroupUidException">Raised if the ServiceGroupUid of the SDK doesn't match the ServiceGroupUid of the remote ICS instance</exception>
        /// <exception cref="System.ServiceModel.Security.SecurityAccessDeniedException">Raised when access denied by the far end, service is likely not trusted.</exception>
        /// <exception cref="Obrotro.Fma.Sdk.InterServiceManager.Types.Exceptions.NoServiceInstanceException">Raised when service discovery returns no service instances.</exception>
        public void RefreshCache()
        {
            // The flag holds the id of the refreshing thread and is cleared when the call ends,
            // whether it succeeds or fails.
            refreshInProgress = Thread.CurrentThread.ManagedThreadId;
            try
            {
                lock (cacheLock)
                {
                    if (ccsClient == null)
                        ccsClient = new WcfClientBase<IConfigurationServiceApi>(this, ccsServiceFamily, log);
                }
                ccsClient.RegisteredCallAndRetry(RefreshCacheInternal, nameof(RefreshCacheInternal));
                // firstRefreshDone is set only after a successful call, so failed attempts keep
                // PopulateCacheIfRequired trying on every use.
                if (!firstRefreshDone)
                {
                    firstRefreshDone = true;
                    log.TraceMsg($"{nameof(InterServiceManager)}.{nameof(RefreshCache)} first refresh done");
                }
            }
            finally
            {
                refreshInProgress = 0;
            }
        }

        /// <summary>
        /// Initialize the InterServiceManager
        /// </summary>
        /// <param name="serviceGroupUid">Unique identifier which identifies a logical group of services to call</param>
        /// <param name="serviceDiscovery">The methods of the class containing the logic for the which services to call and to make sure service is initalized.</param>
        /// <exception cref="Obrotro.Fma.Sdk.InterServiceManager.Types.Exceptions.NoSuitableServiceInstanceException">Raised when service discovery returns no suitable service instance</exception>
        public void Initialize(Guid serviceGroupUid, IServiceDiscovery serviceDiscovery)
        {
            ServiceDiscovery = serviceDiscovery ?? throw new ArgumentNullException(nameof(serviceDiscovery));

            var configServiceInstances = ServiceDiscovery.GetServiceInstances(
                    VirtualSiteId.ToString(), "Config", null, "InterService", 2)
                ?.ToArray();

            if (configServiceInstances == null)
            {
                log.TraceErr("{0}.{1}: {2} {3} is null",
                    nameof(InterServiceManager), nameof(Initialize), nameof(NoSuitableServiceInstanceException), "serviceInstances");
                throw new NoSuitableServiceInstanceException();
            }
            else if (configServiceInstances.Length == 0)
            {
                log.TraceErr("{0}.{1}: {2} {3} is empty",
                    nameof(InterServiceManager), nameof(Initialize), nameof(NoSuitableServiceInstanceException), "serviceInstances");
                throw new NoSuitableServiceInstanceException();
            }

            lock (cacheLock)
            {
                // A second Initialize after success is ignored. Reset is the way to switch service
                // discovery.
                if (!Initialized)
                {
                    ServiceGroupUid = serviceGroupUid;
                    // The identity fields are overwritten so these instances pass the
                    // ccsServiceFamily filter in InitializeInternal, whatever values discovery
                    // returned.
                    foreach (var serviceInstance in configServiceInstances)
                    {
                        serviceInstance.InterfaceType = "InterService";
                        serviceInstance.ServiceType = "Config";
                        serviceInstance.Version = 2;
                    }

                    // don't extract the serviceGroupUid, already provided by the caller
                    InitializeInternal(configServiceInstances, false);
                }
            }
        }

        /// <summary>
        /// Clears all previous initialization.
        /// </summary>
        public void Terminate()
        {
            // The two locks are taken in the same order as PopulateCacheIfRequired,
            // firstRefreshLock first, so a first refresh in progress completes before state is
            // cleared.
            lock (firstRefreshLock)
            {
                lock (cacheLock)
                {
                    if (refreshTimer != null)
                    {
                        refreshTimer.Dispose();
                        refreshTimer = null;
                    }

                    // The instance cache is set to null rather than empty. Reads that enumerate it
                    // before the next initialization will throw, unlike the other fields, which
                    // are reset to empty arrays.
                    cachedServiceInstances = null;
                    cachedInterServiceAccountSids = Array.Empty<string>();
                    cachedPeerServiceAccountSids = Array.Empty<string>();
                    ccsClient = null;

                    firstRefreshDone = false;
                    refreshInProgress = 0;

                    Initialized = false;
                    firstServiceDiscoveryDone = false;
                }
            }
        }

        /// <summary>
        /// Reset the CCSSdk Inter Service Manager to act as if Initialize() function is called with the specified service discovery
        /// </summary>
        /// <param name="serviceDiscovery"></param>
        /// <returns>The service instances after reinitializing with the new service discovery.  If the SDK was not initialized, the instances may be empty.</returns>
        public IEnumerable<ServiceInstance> Reset(IServiceDiscovery serviceDiscovery)
        {
            log.TraceEntryExit($"Enter:{nameof(InterServiceManager)}.{nameof(Reset)}");

            // Dispose of the previous ServiceDiscovery.
            ServiceDiscovery?.Dispose();

            ServiceDiscovery = serviceDiscovery ?? throw new ArgumentNullException(nameof(serviceDiscovery));

            // Call Terminate, which will dispose of the timer and null things if it was initialized.
            Terminate();

            var configServiceInstances =
                ServiceDiscovery.GetServiceInstances(VirtualSiteId.ToString(), "Config", null, "InterService", 2)
                    ?.ToArray();

            if (configServiceInstances == null)
            {
                log.TraceErr("{0}.{1}: {2} {3} is null",
                    nameof(InterServiceManager), nameof(Reset), nameof(NoSuitableServiceInstanceException), "serviceInstances");
                throw new NoSuitableServiceInstanceException();
            }
            else if (configServiceInstances.Length == 0)
            {
                log.TraceErr("{0}.{1}: {2} {3} is empty",
                    nameof(InterServiceManager), nameof(Reset), nameof(NoSuitableServiceInstanceException), "serviceInstances");
                throw new NoSuitableServiceInstanceException();
            }

            // extract the serviceGroupUid from the service instances
            InitializeInternal(configServiceInstances, true);

            // Trigger a cache refresh, because neither InitalizeInternal() nor Terminate() will do that. If it throws, swallow the exception.
            try
            {
                // Reset returns whatever is cached even if this refresh fails. In that case the
                // result is the seed configuration service instances from InitializeInternal.
                RefreshCache();
            }
            catch (Exception e)
            {
                log.TraceMsg("{0}.{1}: Failed to {2} for now, exception: {3}",
                    nameof(InterServiceManager), nameof(Reset), nameof(RefreshCache), e.Message);
            }

            // Return the instances found after refresh.
            var instances = Filter(ccsServiceFamily).Select(s => s.ServiceInstance).ToList();
            log.TraceMsg("{0}.{1}: refreshed configInterServiceInstance", nameof(InterServiceManager), nameof(Reset));
            foreach (var instance in instances)
            {
                log.TraceMsg("    {0}", instance.Trace());
            }

            return instances;
        }

        public IEnumerable<ServiceInstance> RetrieveCsServiceInstances()
        {
            log.TraceEntryExit($"Enter:{nameof(InterServiceManager)}.{nameof(RetrieveCsServiceInstances)}");

            return Initialized ? RetrieveCsServiceInstancesInternal() : Enumerable.Empty<ServiceInstance>();
        }

        public IEnumerable<IPAddress> RetrieveSiteIPAddresses()
        {
            log.TraceEntryExit($"Enter:{nameof(InterServiceManager)}.{nameof(RetrieveSiteIPAddresses)}");

            if (!Initialized)
                return Enumerable.Empty<IPAddress>();

            bool failed = false;

            // Addresses come only from cached instance URIs, with duplicate hosts removed, and
            // each host is resolved by DNS at most once per call.
            IEnumerable<IPAddress> ipAddresses = RegisteredServiceInstances
                            .Select(s => new Uri(s.Address).DnsSafeHost)
                            .Distinct()
                            .SelectMany(a =>
                            {
                                if (failed)
                                {
                                    return Enumerable.Empty<IPAddress>();
                                }

                                try
                                {
                                    return Dns.GetHostAddresses(a);
                                }
                                catch (Exception e)
                                {
                                    log.TraceMsg("Could not resolve addresses for host {0}: {1}", a, e);
                                    // The first lookup that fails makes the whole result empty,
                                    // and the remaining hosts are skipped. A partial address list
                                    // is never returned.
                                    failed = true;
                                    return Enumerable.Empty<IPAddress>();
                                }
                            })
                            .ToList();

            return failed ? Enumerable.Empty<IPAddress>() : ipAddresses;
        }

        /// <summary>
        /// Check if the caller is a trusted service
        /// </summary>
        /// <param name="callerSid">sid of the calling service's host machine</param>
        /// <returns>true if caller is a trusted service, false otherwise</returns>
        public bool IsServiceTrusted(string callerSid)
        {
            log.TraceEntryExit($"Enter:{nameof(InterServiceManager)}.{nameof(IsServiceTrusted)} " +
                $"{nameof(callerSid)}:{{0}}", callerSid);

            if (string.IsNullOrEmpty(callerSid))
            {
                log.TraceErr("{0}.{1} called with null or empty sid.",
                    nameof(InterServiceManager), nameof(IsServiceTrusted));
                throw new ArgumentException("sid must not be null or empty", nameof(callerSid));
            }

            if (!Initialized)
            {
                log.TraceErr("{0}.{1} called before being initialized.",
                    nameof(InterServiceManager), nameof(IsServiceTrusted));
                throw new InitializationException();
            }

            return InternalIsSidTrusted(callerSid);
        }

        /// <summary>
        /// Check if a remote service on a different machine is trusted by this machine to send us inter-service calls.
        /// </summary>
        /// <param name="callerSid">The sid of the machine calling us</param>
        /// <returns>True if the other machine is trusted to call us. False otherwise</returns>
        public bool IsInterServiceTrusted(string callerSid) => IsServiceTrusted(callerSid);

        /// <summary>
        /// Check if a remote service on a different machine is trusted by this machine to send us peer-service calls.
        /// </summary>
        /// <param name="callerSid">The sid of the machine calling us</param>
        /// <returns>True if the other machine is trusted to call us. False otherwise</returns>
        public bool IsPeerServiceTrusted(string callerSid) => IsServiceTrusted(callerSid);

        public bool IsThisMachineRegistered()
        {
            log.TraceEntryExit($"Enter:{nameof(InterServiceManager)}.{nameof(IsThisMachineRegistered)} " +
                $"{nameof(computerSid)}:{{0}}", computerSid);

            if (!Initialized)
            {
                log.TraceErr("{0}.{1} called before being initialized.",
                    nameof(InterServiceManager), nameof(IsThisMachineRegistered));
                throw new InitializationException();
            }

            // The blacklist window is not applied to this machine's own SID, so every negative
            // check makes a fresh refresh attempt.
            return InternalIsSidTrusted(computerSid, false);
        }

        /// <summary>
        /// Gets a new wrapper of the type requested
        /// </summary>
        /// <typeparam name="T">specialized type of <see cref="IWcfClientBase"/> that also wraps a service interface</typeparam>
        /// <param name="serviceTypeName">service type, for example, "CM", "FS", "Broker"</param>
        /// <param name="interfaceType">interface type, for example, "BrokerForController", "ConsolidatedBroker", "Management"</param>
        /// <param name="minMajorVersion">lower bound of the allowed version range</param>
        /// <param name="maxMajorVersion">upper bound of the allowed version range</param>
        /// <returns>a new wrapper of the type requested</returns>
        /// <exception cref="ArgumentException">
        /// <paramref name="serviceTypeName"/> is <see langword="null"/> or empty
        ///     OR
        /// <paramref name="interfaceType"/> is <see langword="null"/> or empty
        ///     OR
        /// <paramref name="maxMajorVersion"/> is less than <paramref name="minMajorVersion"/>
        /// </exception>
        public IWcfClientBase<T> GetClient<T>(string serviceTypeName, string interfaceType, int minMajorVersion,
            int maxMajorVersion)
            where T : class
        {
            if (string.IsNullOrEmpty(serviceTypeName))
                throw new ArgumentException($"{nameof(serviceTypeName)} must not be null or empty", nameof(serviceTypeName));
            if (string.IsNullOrEmpty(interfaceType))
                throw new ArgumentException($"{nameof(interfaceType)} must not be null or empty", nameof(interfaceType));
            if (maxMajorVersion < minMajorVersion)
                throw new ArgumentException($"{nameof(maxMajorVersion)} must be equal or larger than {nameof(minMajorVersion)}");
            log.TraceEntryExit($"Enter:{nameof(InterServiceManager)}.{nameof(GetClient)} " +
                $"T:{{4}} {nameof(serviceTypeName)}:{{0}}, {nameof(interfaceType)}:{{1}} " +
                $"{nameof(minMajorVersion)}:{{2}} {nameof(maxMajorVersion)}:{{3}}",
                serviceTypeName, interfaceType, minMajorVersion, maxMajorVersion, typeof(T));

            var serviceFamily = new ServiceFamily(serviceTypeName, interfaceType, minMajorVersion, maxMajorVersion);

            return new WcfClientBase<T>(this, serviceFamily, log);
        }

        /// <summary>
        /// Cleanup resources.
        /// </summary>
        public void Dispose()
        {
            if (refreshTimer != null)
            {
                refreshTimer.Dispose();
                refreshTimer = null;
            }

            ServiceDiscovery?.Dispose();
        }

        /// <summary>
        /// Returns a candidate service instance of the specified family that has not failed lately.
        /// </summary>
        /// <param name="serviceFamily">service family to get a candidate of</param>
        /// <returns>a candidate service instance of the specified family that has not failed lately</returns>
        public CachedServiceInstance GetPreferredServiceInstance(ServiceFamily serviceFamily)
        {
            return GetPreferredServiceInstance(serviceFamily, null);
        }

        /// <inheritdoc/>
        public CachedServiceInstance GetPreferredServiceInstance(ServiceFamily serviceFamily, IReadOnlyCollection<ServiceInstance> alreadyTriedInstances)
        {
            log.TraceEntryExit($"Enter:{nameof(InterServiceManager)}.{nameof(GetPreferredServiceInstance)} {nameof(serviceFamily)}:{{0}}",
                serviceFamily.Trace());
            PopulateCacheIfRequired();

            lock (cacheLock)
            {
                // The first entry is the best choice. Order is this machine, then other instances
                // in the local zone, then instances in the primary zone. Null comes back only when
                // the filtering yields no instances in those zones, because the active-instance
                // filter throws on its own empty results.
                var preferredServiceInstance = FilterAndSort(serviceFamily, alreadyTriedInstances).FirstOrDefault();

                log.TraceMsg($"{nameof(InterServiceManager)}.{nameof(GetPreferredServiceInstance)} " +
                    $"{nameof(preferredServiceInstance)}:{{0}}",
                    preferredServiceInstance?.Trace() ?? " none found");
                return preferredServiceInstance;
            }
        }

        /// <summary>
        /// Returns the service instances of the specified family that reside in the local or the primary zone
        /// </summary>
        /// <param name="serviceFamily">service family to get the instances of</param>
        /// <returns>the service instances of the specified family in the local or the primary zone</returns>
        public IEnumerable<CachedServiceInstance> GetPeerServiceInstances(ServiceFamily serviceFamily)
        {
            log.TraceEntryExit($"Enter:{nameof(InterServiceManager)}.GetAllServiceInstances {nameof(serviceFamily)}:{{0}}",
                serviceFamily.Trace());
            PopulateCacheIfRequired();

            lock (cacheLock)
            {
                var serviceInstances = Filter(serviceFamily).ToList();

                // keep only instances in the local or the primary zone
                if (LocalZoneUid != PrimaryZoneUid)
                {
                    serviceInstances =
                        serviceInstances.Where(
                            si => new[] { LocalZoneUid, PrimaryZoneUid }.Contains(GetZoneForController(si)))
                            .ToList();
                }

                log.TraceMsg($"{nameof(InterServiceManager)}.GetAllServiceInstances filtered");
                foreach (CachedServiceInstance instance in serviceInstances)
                {
                    log.TraceMsg("    {0}", instance.Trace());
                }

                return serviceInstances;
            }
        }

        private Guid GetZoneForController(CachedServiceInstance cachedInstance)
        {
            return GetZoneForController(cachedInstance.ServiceInstance.ServiceAccountSid);
        }

        private bool IsSidInServiceAccounts(string sid)
        {
            lock (cacheLock)
            {
                return (cachedPeerServiceAccountSids.Contains(sid) || cachedInterServiceAccountSids.Contains(sid));
            }
        }

        /// <summary>
        /// Check if the sid is trusted
        /// </summary>
        /// <param name="sid"></param>
        /// <param name="canBlacklist"></param>
        /// <returns></returns>
        private bool InternalIsSidTrusted(string sid, bool canBlacklist = true)
        {
            log.TraceEntryExit($"Enter:{nameof(InterServiceManager)}.{nameof(InternalIsSidTrusted)} {nameof(sid)}:{{0}}", sid);

            // A SID seen for the first time is stored with DateTime.MinValue. That value means
            // "not suspended", and the later reset back to trusted compares against it. The
            // dictionary grows by one entry for each distinct caller SID and is never cleared.
            if (!untrustedMachines.TryGetValue(sid, out var blacklistedTime))
            {
                log.TraceEntryExit($"{nameof(InterServiceManager)}.{nameof(InternalIsSidTrusted)} " +
                    "sid:{0} has not been encountered before. Assuming it's trusted.", sid);
                blacklistedTime = DateTime.MinValue;
                this.untrustedMachines[sid] = blacklistedTime;
            }

            //check if we are still in the suspension period.
            //once in the suspension period, we will skip any calls to service discovery call for the host as if it's untrusted
            var suspensionPeriod = new TimeSpan(0, 0, DefaultBlackListPeriod);
            if (!canBlacklist)
            {
                suspensionPeriod = new TimeSpan(0, 0, 0);
            }

            // First check if the ServiceInstance is in the list of trusted service accounts we have already
            bool isTrusted = IsSidInServiceAccounts(sid);

            // A SID not found in the cached account lists is refused without asking the
            // configuration service again while its last failure is younger than
            // DefaultBlackListPeriod (1 second). With canBlacklist false the window is zero, so
            // every untrusted check goes back to the service. Example: a failure at 10:00:00.2
            // blocks lookups until 10:00:01.2.
            if (!isTrusted && blacklistedTime + suspensionPeriod > DateTime.UtcNow)
            {
                log.TraceEntryExit($"{nameof(InterServiceManager)}.{nameof(InternalIsSidTrusted)} " +
                    "sid:{0}. Sid is blacklisted for another {1}.", sid, blacklistedTime + suspensionPeriod - DateTime.UtcNow);
                return false;
            }
            else
            {
                if (!isTrusted)
                {
                    //not in the suspension period yet, go to ccs to check for the sid
                    try
                    {
                        // This is a full cache refresh done on the caller's thread, so an unknown
                        // caller costs one round trip to the configuration service. The suspension
                        // window above limits how often this can happen for the same SID.
                        RefreshCache();
                        isTrusted = IsSidInServiceAccounts(sid);
                    }
                    catch (Exception e)
                    {
                        // The exception is logged and swallowed, so callers see "not trusted"
                        // rather than an error when the configuration service cannot be reached.
                        log.TraceErr("{0}.{1} {2} failed:{3}",
                            nameof(InterServiceManager), nameof(InternalIsSidTrusted),
                            nameof(RefreshCache), e);
                        untrustedMachines[sid] = DateTime.UtcNow;
                        isTrusted = false;
                    }
                }
            }

            log.TraceEntryExit($"{nameof(InterServiceManager)}.{nameof(InternalIsSidTrusted)} " +
                "isTrusted:{0}", isTrusted);

            if (!isTrusted)
            {
                // Recording the current time starts the suspension window for this SID. Both a
                // refresh failure and a completed lookup that still finds no match lead here.
                untrustedMachines[sid] = DateTime.UtcNow;
            }
            else if (untrustedMachines[sid] != DateTime.MinValue)
            {
                //trusted again, reset the blacklisted time
                untrustedMachines[sid] = DateTime.MinValue;
            }

            return isTrusted;
        }

        /// <summary>
        /// Initialize the SDK to start periodic refreshes
        /// </summary>
        private void InitializeInternal(IEnumerable<ServiceInstance> ccsServiceInstances, bool doExtractServiceGroupUid)
        {
            log.TraceEntryExit($"Enter:{nameof(InterServiceManager)}.{nameof(InitializeInternal)}");

            if (ccsServiceInstances == null)
            {
                log.TraceErr("{0}.{1}: {2} {3} is null",
                    nameof(InterServiceManager), nameof(InitializeInternal), nameof(NoSuitableServiceInstanceException), nameof(ccsServiceInstances));
                throw new NoSuitableServiceInstanceException();
            }

            checkServiceGroupUid = CheckServiceGroupUid();

            var ccsCachedInstances = ccsServiceInstances
                .Where(service => service.InterfaceType == ccsServiceFamily.InterfaceType)
                .Where(service => service.ServiceType == ccsServiceFamily.ServiceTypeName)
                .Where(service => service.Version >= ccsServiceFamily.MinVersion)
                .Where(service => service.Version <= ccsServiceFamily.MaxVersion)
                .Select(service => new CachedServiceInstance(service, InterServiceManagerType.IsmLegacy));

            if (!ccsCachedInstances.Any())
            {
                log.TraceErr("{0}.{1}: {2} {3} contains no suitable instance",
                    nameof(InterServiceManager), nameof(InitializeInternal), nameof(NoSuitableServiceInstanceException), nameof(ccsServiceInstances));
                throw new NoSuitableServiceInstanceException();
            }

            lock (cacheLock)
            {
                if (!Initialized)
                {
                    if (doExtractServiceGroupUid)
                    {
                        // The group uid is taken from the first matching instance. This assumes
                        // all configuration service instances share one group.
                        ServiceGroupUid = ccsCachedInstances.First().ServiceInstance.ServiceGroupUid;
                    }

                    using (ActivityHelper.HideCurrentActivity())
                    {
                        //spin up the refresh timer
                        refreshTimer = new Timer(OnRefresh, null, RefreshPeriod, TimeSpan.FromSeconds(0));
                    }
                    Initialized = true;
                }

                // The seed instances replace the cache even when the manager was already
                // initialized. That lets Reset start from the newly discovered configuration
                // service instances.
                this.cachedServiceInstances = ccsCachedInstances.ToArray();
            }
        }
    }
}
