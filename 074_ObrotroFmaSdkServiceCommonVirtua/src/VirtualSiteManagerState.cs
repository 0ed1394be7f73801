/*
 * Lists the manager's lifecycle states, with NotInitialized, Configured and Closedown as aliases
 * of existing values.
 */
namespace Obrotro.Fma.Sdk.ServiceCommon.VirtualSite
{
    public enum VirtualSiteManagerState
    {
        Uninitialized,
        Initialized,
        SingleVirtualSite,
        MultipleVirtualSites,
        ClosingDown,
        NotInitialized = Uninitialized,
        Configured = Initialized,
        Closedown = ClosingDown,
        /// <summary>
        /// An implicit value follows the member before it, so Starting is 5 (Closedown 4) and
        /// Started is 6.
        /// </summary>
        Starting,
        Started
    }
}
