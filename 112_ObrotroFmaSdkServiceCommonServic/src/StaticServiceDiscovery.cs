/*
 * Serves service instances from a fixed endpoint list loaded once in the constructor, either from
 * the config file path given or from the embedded template when that path is null or empty.
 * Queries filter that list in memory by service type, binding, interface type and version, and
 * return a new list each time. The async query wraps the same synchronous result. Dispose drops
 * the list, after which Initialized is false and queries return empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Obrotro.Fma.Sdk.InterServiceManager.ServiceDiscovery;
using Obrotro.Fma.Sdk.InterServiceManager.Types;

namespace Obrotro.Fma.Sdk.ServiceCommon.ServiceDiscovery
{
    /// <summary>
    /// Discovery from the static endpoint list: the config file the settings name or, when they name
    /// none, the StaticServiceDiscovery.config template embedded in this assembly, both read by
    /// ServiceEndpoints. The filters work as IServiceDiscovery documents them: null or "*" matches
    /// any value, names compare ignoring case.
    /// </summary>
    public sealed class StaticServiceDiscovery : IServiceDiscovery
    {
        private readonly string _fmaServicesEndpoints;
        private IReadOnlyList<ServiceInstance> _serviceInstances;

        public StaticServiceDiscovery(string fmaServicesEndpoints)
        {
            _fmaServicesEndpoints = fmaServicesEndpoints;
            // The choice is fixed here; the endpoints are never reloaded.
            _serviceInstances = string.IsNullOrEmpty(fmaServicesEndpoints)
                ? ServiceEndpoints.GetServiceInstancesFromTemplate()
                : ServiceEndpoints.GetServiceInstancesFromConfigFile(fmaServicesEndpoints);
        }

        public string Name => "static-discovery";

        /// <summary>
        /// A null list (after Dispose) gives null &gt; 0, which is false, and so does an empty
        /// list.
        /// </summary>
        public bool Initialized => _serviceInstances?.Count > 0;

        public IEnumerable<ServiceInstance> GetServiceInstances(string virtualSiteId, string serviceType = null, string binding = null, string interfaceType = null, int? version = null)
        {
            // After Dispose the null list becomes an empty array, so queries give an empty result
            // instead of throwing; ToList makes each result a snapshot.
            return (_serviceInstances ?? Array.Empty<ServiceInstance>())
                .Where(s => Matches(serviceType, s.ServiceType) && Matches(binding, s.Binding) && Matches(interfaceType, s.InterfaceType)
                            && (version == null || version == s.Version))
                .ToList();
        }

        public Task<IEnumerable<ServiceInstance>> GetServiceInstancesAsync(string virtualSiteId, string serviceType = null, string binding = null, string interfaceType = null, int? version = null, CancellationToken cancellationToken = default)
        {
            // No I/O happens, so the task is already complete and the token is not consulted.
            return Task.FromResult(GetServiceInstances(virtualSiteId, serviceType, binding, interfaceType, version));
        }

        public override string ToString()
        {
            return $"StaticServiceDiscovery({(string.IsNullOrEmpty(_fmaServicesEndpoints) ? "embedded" : _fmaServicesEndpoints)}, Service Instances:{_serviceInstances?.Count ?? 0})";
        }

        public void Dispose()
        {
            _serviceInstances = null;
        }

        /// <summary>
        /// Example: filter "HTTP" matches value "http"; a non-null filter other than "*" never
        /// matches a null value.
        /// </summary>
        private static bool Matches(string filter, string value)
        {
            return filter == null || filter == "*" || string.Equals(filter, value, StringComparison.OrdinalIgnoreCase);
        }
    }
}
