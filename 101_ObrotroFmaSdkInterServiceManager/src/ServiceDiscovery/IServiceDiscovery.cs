/*
 * Named discovery source that lists the service instances for a virtual site, either synchronously
 * or as a cancellable task.
 */
using Obrotro.Fma.Sdk.InterServiceManager.Types;
using Obrotro.Fma.Sdk.Utilities;

namespace Obrotro.Fma.Sdk.InterServiceManager.ServiceDiscovery
{
    public interface IServiceDiscovery : IDisposable
    {
        string Name { get; }
        bool Initialized { get; }

        /// <summary>
        /// Every filter defaults to null, so a call that gives only virtualSiteId passes no
        /// narrowing values for type, binding, interface or version.
        /// </summary>
        IEnumerable<ServiceInstance> GetServiceInstances(
            string virtualSiteId,
            string serviceType = null,
            string binding = null,
            string interfaceType = null,
            int? version = null);

        Task<IEnumerable<ServiceInstance>> GetServiceInstancesAsync(
            string virtualSiteId,
            string serviceType = null,
            string binding = null,
            string interfaceType = null,
            int? version = null,
            CancellationToken cancellationToken = default);
    }
}
