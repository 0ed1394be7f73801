/*
 * Names the two service discovery modes, with fixed numeric values.
 */
namespace Obrotro.Fma.Sdk.InterServiceManager.ServiceDiscovery
{
    /// <summary>
    ///  ServiceDiscoveryType Options
    /// </summary>
    public enum ServiceDiscoveryType
    {
        /// <summary>
        /// Explicit numbers stay stable even if members are reordered.
        /// </summary>
        CcServiceDiscovery = 0,

        ServiceRegistryDiscovery = 1
    }
}
