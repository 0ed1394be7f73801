/*
 * Builds the one IServiceDiscovery a service uses from a sequence of discovery settings. The
 * two-argument overload fetches the current settings and trust settings and passes them to the
 * four-argument overload. Outside the cloud environment, that overload returns null. In the cloud,
 * it maps each enabled setting to its matching discovery implementation and drops the disabled
 * ones. The result then depends on how many remain: a CcServiceDiscovery fallback for none, the
 * single discovery for one, or a UnifiedServiceDiscovery over several.
 */
namespace Obrotro.Fma.Sdk.ServiceCommon.ServiceDiscovery
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Obrotro.Fma.Sdk.InterServiceManager;
    using Obrotro.Fma.Sdk.InterServiceManager.ServiceDiscovery;
    using Obrotro.Fma.Sdk.InterServiceManager.Types;
    using Obrotro.Fma.Sdk.ServiceCommon.Settings;
    using Obrotro.Fma.Sdk.Utilities;

    /// <summary>
    /// Service discovery factory.
    /// </summary>
    public static class ServiceDiscoveryFactory
    {
        /// <summary>
        /// Creates an <see cref="IServiceDiscovery"/> from the current service discovery settings.
        /// </summary>
        /// <param name="ism">IInterServiceManager instance.</param>
        /// <param name="configInterServiceInstance">Configured inter-service instances.</param>
        /// <returns>Service Discovery built based on the current settings.</returns>
        public static IServiceDiscovery GetServiceDiscovery(IInterServiceManager ism, IEnumerable<ServiceInstance> configInterServiceInstance)
        {
            // Passes null to ObviNexTrustSettings.Get and hands the fetched settings to the
            // overload below.
            return GetServiceDiscovery(
                ism,
                configInterServiceInstance,
                ServiceDiscoverySettingsFactory.Get(),
                ObviNexTrustSettings.Get(null));
        }

        /// <summary>
        /// Get service discovery.
        /// </summary>
        /// <param name="ism">IInterServiceManager instance.</param>
        /// <param name="configInterServiceInstance">Configured inter-service instances.</param>
        /// <param name="settings">Service discovery settings.</param>
        /// <param name="obviNexTrustSettings">Cloud trust settings. It is only used if service discovery is service registry discovery.</param>
        /// <returns>Service Discovery built based on given settings.</returns>
        public static IServiceDiscovery GetServiceDiscovery(
            IInterServiceManager ism,
            IEnumerable<ServiceInstance> configInterServiceInstance,
            IEnumerable<IServiceDiscoverySettings> settings,
            ObviNexTrustSettings obviNexTrustSettings)
        {
            // Callers must handle a null result here, because no discovery is built outside the
            // cloud.
            if (FmaEnv.IsCloud == false)
            {
                return null;
            }

            // Each setting becomes one discovery, or null when its Enabled flag is off, and the
            // nulls are filtered out afterwards. The list keeps the order of the settings.
            var discoveries = settings
                .Select<IServiceDiscoverySettings, IServiceDiscovery>(
                    setting =>
                    {
                        if (setting is ServiceRegistryDiscoverySettings serviceRegistrySettings)
                        {
                            // Only this branch uses the trust settings.
                            return serviceRegistrySettings.Enabled
                                ? new ServiceRegistryDiscovery(serviceRegistrySettings, obviNexTrustSettings)
                                : null;
                        }

                        if (setting is StaticServiceDiscoverySettings staticSettings)
                        {
                            return staticSettings.Enabled
                                ? new StaticServiceDiscovery(staticSettings.FmaServicesEndpoints)
                                : null;
                        }

                        if (setting is NoOpDiscoverySettings noOpSettings)
                        {
                            return noOpSettings.Enabled
                                ? new NoOpServiceDiscovery(noOpSettings)
                                : null;
                        }

                        if (setting is CcsDiscoverySettings ccsSettings)
                        {
                            // This discovery is built from the manager and the configured
                            // instances rather than from its settings object.
                            return ccsSettings.Enabled
                                ? new CcServiceDiscovery(ism, configInterServiceInstance)
                                : null;
                        }

                        // A setting matching none of the four checks fails the whole build instead
                        // of being skipped. A null element reaches this line too and throws
                        // NullReferenceException from GetType.
                        throw new ArgumentOutOfRangeException($"{setting.GetType()} is not expected");
                    })
                .Where(o => o != null)
                .ToList();

            // For example, registry enabled, static disabled and CCS enabled leave two
            // discoveries, which are combined. If all are disabled, zero remain and the CCS
            // fallback is used.
            switch (discoveries.Count)
            {
                case 0:
                    // Builds the same kind of discovery an enabled CCS setting would produce, so
                    // the cloud path never returns null.
                    return new CcServiceDiscovery(ism, configInterServiceInstance);
                case 1:
                    return discoveries.First();
                default:
                    // Wraps every enabled discovery, in settings order.
                    return new UnifiedServiceDiscovery(discoveries);
            }
        }
    }
}
