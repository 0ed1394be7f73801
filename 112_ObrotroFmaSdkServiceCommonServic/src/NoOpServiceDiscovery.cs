using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using Obrotro.Fma.Sdk.InterServiceManager.ServiceDiscovery;
using Obrotro.Fma.Sdk.InterServiceManager.Types;
using Obrotro.Fma.Sdk.ServiceCommon.Settings;

namespace Obrotro.Fma.Sdk.ServiceCommon.ServiceDiscovery
{
    /// <summary>
    /// NoOpServiceDiscovery implements IServiceDiscovery interface to do no-case service discovery.
    /// The class always returns an empty IEnumerable&lt;ServiceInstance&gt;.
    /// </summary>
    public sealed class NoOpServiceDiscovery : IServiceDiscovery
    {
        /// <summary>
        /// Written only by Dispose. No other member reads it.
        /// </summary>
        private volatile bool _disposed;

        /// <summary>
        /// Initializes a new instance of the <see cref="NoOpServiceDiscovery"/> class.
        /// </summary>
        /// <param name="settings">The no-op service discovery mechanism settings.</param>
        public NoOpServiceDiscovery(NoOpDiscoverySettings settings)
        {
            // The settings object is required but not otherwise read.
            if (settings == null)
            {
                throw new ArgumentNullException(nameof(settings));
            }

            // There is nothing to fetch, so the mechanism reports itself initialized as soon as it
            // is constructed.
            Initialized = true;
        }

        /// <summary>
        /// Gets a value of "no-op" for the name of the ISM discovery mechanism.
        /// This is used in loading an ISM discovery mechanism.
        /// </summary>
        /// <value>
        /// A value of "no-op" for the name of the ISM discovery mechanism.
        /// </value>
        public string Name => "no-op";

        /// <summary>
        /// Gets a value indicating whether the service discovery has been initialized.
        /// It is set as soon as the instance is constructed.
        /// </summary>
        public bool Initialized { get; private set; }

        /// <summary> Gets the service registry service instances for a given virtual sitename URL. </summary>
        /// <param name="virtualSiteId"> Name of the virtual service's registry virtual site. </param>
        /// <param name="serviceType"> Filter by the provided serviceType. The wildcard "*" matches any option. </param>
        /// <param name="binding"> (WCF only) Filter by the provided binding. The wildcard "*" matches any option. </param>
        /// <param name="interfaceType"> (WCF only) Filter by the provided interface. The wildcard "*" matches any option. </param>
        /// <param name="version"> Filter by a version that is within the redundancy model's min and max versions. </param>
        /// <returns> Service registry service instances. </returns>
        public IEnumerable<ServiceInstance> GetServiceInstances(string virtualSiteId, string serviceType = null, string binding = null, string interfaceType = null, int? version = null)
        {
            // Every filter is ignored. The result is always an empty sequence, never null.
            return Enumerable.Empty<ServiceInstance>();
        }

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
            // Returns an already completed task without any I/O. The cancellation token is never
            // observed.
            return Task.FromResult(Enumerable.Empty<ServiceInstance>());
        }

        public override string ToString()
        {
            // Only the type name is returned, because there is no configuration to show, unlike
            // the configuration-service mechanism, which reports its initial instance count.
            return nameof(NoOpServiceDiscovery);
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
            // The flag is the only state, because this mechanism holds no clients or other
            // resources to release. Repeated calls have no further effect.
            if (!_disposed)
            {
                _disposed = true;
            }
        }
    }
}
