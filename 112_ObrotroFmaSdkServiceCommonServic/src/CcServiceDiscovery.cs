using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using Obrotro.Fma.Sdk.InterServiceManager;
using Obrotro.Fma.Sdk.InterServiceManager.ServiceDiscovery;
using Obrotro.Fma.Sdk.InterServiceManager.Types;
using Obrotro.Fma.Sdk.Utilities.Logging;

namespace Obrotro.Fma.Sdk.ServiceCommon.ServiceDiscovery
{
    /// <summary>
    /// CcServiceDiscovery implements IServiceDiscovery interface to resolve service instances via the Configuration Service.
    /// The class also holds the initial service instances passed in at construction.
    /// </summary>
    public sealed class CcServiceDiscovery : IServiceDiscovery
    {
        private volatile bool _disposed;
        private IInterServiceManager _ism;
        private ServiceInstance[] _serviceInstances;
        private IWcfClientBase<IConfigurationServiceApi> _ccsClient;
        /// <summary>
        /// Identifies the configuration service's own instances. It is used to build the client and
        /// to pick those instances out of each result.
        /// </summary>
        private readonly ServiceFamily ccsServiceFamily = new ServiceFamily("Config", "InterService", 2, 2);

        /// <summary>
        /// Initializes a new instance of the <see cref="CcServiceDiscovery"/> class.
        /// </summary>
        /// <param name="ism">The inter-service-manager whose service discovery is being constructed.</param>
        /// <param name="serviceInstances">The initial list of service instances that can be returned from GetServiceInstances() prior to CCS being available.</param>
        public CcServiceDiscovery(IInterServiceManager ism, IEnumerable<ServiceInstance> serviceInstances)
        {
            _ism = ism ?? throw new ArgumentNullException(nameof(ism));
            _ccsClient = new WcfClientBase<IConfigurationServiceApi>(_ism, ccsServiceFamily, _ism.Logger);
            // A null list becomes empty, so the fallback paths always return a non-null array.
            _serviceInstances = serviceInstances != null ? serviceInstances.ToArray() : Array.Empty<ServiceInstance>();
            // ToArray copies only the array, so this also writes the tag into the ServiceInstance
            // objects the caller passed in.
            AddDiscoveryTypeToMetadata(ref _serviceInstances);
            _ism.Logger?.TraceEntryExit("CcServiceDiscovery.CcServiceDiscovery: Created CcServiceDiscovery with '{0}' initial ServiceInstance objects", _serviceInstances.Length);
        }

        /// <summary>
        /// Gets a value of "configsvc-discovery" for the name of the ISM discovery mechanism.
        /// This is used in loading an ISM discovery mechanism.
        /// </summary>
        /// <value>
        /// A value of "configsvc-discovery" for the name of the ISM discovery mechanism.
        /// </value>
        public string Name => "configsvc-discovery";

        /// <summary>
        /// Gets a value indicating whether the service discovery has been initialized.
        /// Initialization means the Configuration Service has returned at least one registered service instance.
        /// </summary>
        public bool Initialized { get; private set; }

        /// <summary> Gets the service registry service instances for a given virtual sitename URL. </summary>
        /// <param name="virtualSiteId"> Name of the virtual service's registry virtual site. </param>
        /// <param name="serviceType"> Filter by the provided serviceType. The wildcard "*" matches any option. </param>
        /// <param name="binding"> (WCF only) Filter by the provided binding. The wildcard "*" matches any option. </param>
        /// <param name="interfaceType"> (WCF only) Filter by the provided interface. The wildcard "*" matches any option. </param>
        /// <param name="version"> Filter by a version that is within the redundancy model's min and max versions. </param>
        /// <param name="cancellationToken">The cancellation token to monitor for cancellation requests.</param>
        /// <returns> Service registry service instances. </returns>
        public Task<IEnumerable<ServiceInstance>> GetServiceInstancesAsync(string virtualSiteId, string serviceType = null, string binding = null, string interfaceType = null, int? version = null, CancellationToken cancellationToken = default)
        {
            // Runs synchronously on the calling thread and returns a completed task. The
            // cancellation token is not observed.
            return Task.FromResult(GetServiceInstances(virtualSiteId, serviceType, binding, interfaceType, version));
        }

        /// <summary> Gets the service registry service instances for a given virtual sitename URL. </summary>
        /// <param name="virtualSiteId"> Name of the virtual service's registry virtual site. </param>
        /// <param name="serviceType"> Filter by the provided serviceType. The wildcard "*" matches any option. </param>
        /// <param name="binding"> (WCF only) Filter by the provided binding. The wildcard "*" matches any option. </param>
        /// <param name="interfaceType"> (WCF only) Filter by the provided interface. The wildcard "*" matches any option. </param>
        /// <param name="version"> Filter by a version that is within the redundancy model's min and max versions. </param>
        /// <returns> Service registry service instances. </returns>
        public IEnumerable<ServiceInstance> GetServiceInstances(string virtualSiteId, string serviceType = null, string binding = null, string interfaceType = null, int? version = null)
        {
            var logger = _ism.Logger;
            // Until the inter-service manager reports itself initialized, the configuration
            // service is never called and the same initial array is returned on every call.
            if (!_ism.Initialized)
            {
                logger?.TraceMsg("CcServiceDiscovery.GetServiceInstances: Ism is not initialized, return {0} initial ServiceInstance objects",
                                                                                                                                         _serviceInstances.Length);
                return _serviceInstances;
            }

            try
            {
                var serviceInstances = new List<ServiceInstance>();
                ServiceInstance[] ccsServiceInstances = _ccsClient.RegisteredCallAndRetry((IConfigurationServiceApi proxy) =>
                {
                    // The virtualSiteId argument is not forwarded; null is passed, and the
                    // argument appears only in the log message.
                    return proxy.GetRegisteredServiceConnections(null, serviceType, binding, interfaceType, version);
                }, nameof(IConfigurationServiceApi.GetRegisteredServiceConnections));
                logger?.TraceMsg("CcServiceDiscovery.GetServiceInstances: returned {0} ServiceInstance objects from CCS",
                                                                                                                     ccsServiceInstances.Length);
                if (ccsServiceInstances != null)
                {
                    AddDiscoveryTypeToMetadata(ref ccsServiceInstances);
                    // Initialized is set once and never cleared. Any non-empty CCS result sets it,
                    // even one with no configuration service entries.
                    if (!Initialized)
                    {
                        if (ccsServiceInstances.Length > 0)
                        {
                            Initialized = true;
                            logger?.TraceMsg("CcServiceDiscovery is initialized for VirtualSiteId: {0}", virtualSiteId);
                        }
                    }
                    // The filtered list only decides whether the configuration service lists any
                    // of its own instances (matching interface, service type and version range).
                    // The unfiltered result is what gets returned.
                    serviceInstances = ccsServiceInstances.Where(s => s.InterfaceType == ccsServiceFamily.InterfaceType
                                                              && s.ServiceType == ccsServiceFamily.ServiceTypeName
                                                              && s.Version >= ccsServiceFamily.MinVersion
                                                              && s.Version <= ccsServiceFamily.MaxVersion).ToList();
                }

                // The fallback applies only when the caller's filters could match the
                // configuration service itself: each filter is null or equal ignoring case. A "*"
                // filter does not trigger it.
                if ((interfaceType == null || string.Compare(interfaceType, ccsServiceFamily.InterfaceType, StringComparison.OrdinalIgnoreCase) == 0)
                 && (serviceType == null || string.Compare(serviceType, ccsServiceFamily.ServiceTypeName, StringComparison.OrdinalIgnoreCase) == 0)
                 && serviceInstances?.Count == 0)
                {
                    /* Initial case: CCS has no registered instances of itself, add the initial CCS service instances. */
                    logger?.TraceErr("CcServiceDiscovery.GetServiceInstances: there are no registered CCS service instances,"
                       + " add the initial {0} CCS service instances to the list", _serviceInstances.Length);
                    // CCS returned none of its own instances, so the initial ones are appended to
                    // whatever it did return. If the result is null, the initial list is returned
                    // alone.
                    ccsServiceInstances = ccsServiceInstances?.Union(_serviceInstances)?.ToArray() ?? _serviceInstances;
                }

                /* In the non-empty CCS service instance case, return those since this is the normal steady-state case. */
                return ccsServiceInstances;
            }
            catch (Exception ex)
            {
                logger?.TraceMsg("CcServiceDiscovery.GetServiceInstances: exception thrown {0}, return {1} initial ServiceInstance objects", ex, _serviceInstances.Length);
                return _serviceInstances;
            }
        }

        public override string ToString()
        {
            return $"CcServiceDiscovery(Initial Service Instances:{_serviceInstances.Length})";
        }

        /// <summary>
        /// Dispose.
        /// </summary>
        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Marks each service instance's metadata with the discovery type that found it.
        /// </summary>
        private static void AddDiscoveryTypeToMetadata(ref ServiceInstance[] serviceInstances)
        {
            const string MetadataKeyName = "ServiceDiscoveryType";
            foreach (ServiceInstance si in serviceInstances)
            {
                if (si.MetadataMap == null)
                {
                    si.MetadataMap = new Dictionary<string, string>();
                }

                // Overwrites any value already stored under this key, so an instance always shows
                // the mechanism that most recently returned it.
                si.MetadataMap[MetadataKeyName] = nameof(CcServiceDiscovery);
            }
        }

        /// <summary>
        /// Dispose managed and unmanaged resources.
        /// This Dispose method is called when the object is being disposed either explicitly using the
        /// Dispose() method from its callers, or implicitly by a using statement.
        /// </summary>
        /// <param name="disposing">
        /// <code>true</code> when disposing as a result of a Dispose() call to clean up managed objects.
        /// <code>false</code> otherwise, to clean up unmanaged objects only
        /// </param>
        private void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    // Drops references only. Later calls see these fields as null.
                    _serviceInstances = null;
                    _ccsClient = null;
                    _ism = null;
                }
                _disposed = true;
            }
        }
    }
}
