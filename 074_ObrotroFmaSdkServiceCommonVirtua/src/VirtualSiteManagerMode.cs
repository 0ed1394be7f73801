/*
 * Lists the manager modes; NoVirtualSiteEnvironment is an alias of None (0).
 */
namespace Obrotro.Fma.Sdk.ServiceCommon.VirtualSite
{
    public enum VirtualSiteManagerMode
    {
        None,
        SingleTenant,
        MultiTenant,
        NoVirtualSiteEnvironment = None,
        /// <summary>
        /// Set explicitly to 3, so MigrateToVirtualSite becomes 4.
        /// </summary>
        ReadFromVirtualSite = MultiTenant + 1,
        MigrateToVirtualSite
    }
}
