/*
 * Combines several discoveries into one, querying each and merging their results. The list of
 * discoveries is copied once at construction. Results keep the order of the discoveries, and equal
 * instances found by more than one are kept only at their first place. Initialized is true as soon
 * as any single discovery is, and Dispose disposes every one in turn.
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
    /// One discovery over several, returning the union of what each finds (ServiceInstance
    /// equality drops duplicates), in the order given.
    /// </summary>
    public sealed class UnifiedServiceDiscovery : IServiceDiscovery
    {
        private readonly IReadOnlyList<IServiceDiscovery> _discoveries;

        public UnifiedServiceDiscovery(IEnumerable<IServiceDiscovery> discoveries)
        {
            // Copying means later changes to the caller's sequence do not reach this discovery.
            _discoveries = discoveries?.ToList() ?? throw new ArgumentNullException(nameof(discoveries));
        }

        public string Name => "unified-discovery";

        public bool Initialized => _discoveries.Any(d => d.Initialized);

        public IEnumerable<ServiceInstance> GetServiceInstances(string virtualSiteId, string serviceType = null, string binding = null, string interfaceType = null, int? version = null)
        {
            // A discovery that returns null counts as finding nothing; Distinct keeps the first of
            // equal instances.
            return _discoveries.SelectMany(d => d.GetServiceInstances(virtualSiteId, serviceType, binding, interfaceType, version) ?? Enumerable.Empty<ServiceInstance>())
                .Distinct()
                .ToList();
        }

        public async Task<IEnumerable<ServiceInstance>> GetServiceInstancesAsync(string virtualSiteId, string serviceType = null, string binding = null, string interfaceType = null, int? version = null, CancellationToken cancellationToken = default)
        {
            // All queries run at once; WhenAll keeps results in discovery order, and a fault in
            // any one rethrows here.
            var results = await Task.WhenAll(_discoveries.Select(d => d.GetServiceInstancesAsync(virtualSiteId, serviceType, binding, interfaceType, version, cancellationToken))).ConfigureAwait(false);
            return results.SelectMany(r => r ?? Enumerable.Empty<ServiceInstance>()).Distinct().ToList();
        }

        public override string ToString()
        {
            return $"UnifiedServiceDiscovery({string.Join(", ", _discoveries)})";
        }

        public void Dispose()
        {
            foreach (var discovery in _discoveries)
            {
                discovery.Dispose();
            }
        }
    }
}
