/*
 * Extension that tags a log with the virtual-site id from
 * VirtualSiteContext.FetchVirtualSiteContextGuid, returning whatever WithVirtualSiteId returns.
 */
#nullable enable

using Obrotro.Fma.Sdk.Utilities.Logging;

namespace Obrotro.Fma.Sdk.ServiceCommon.VirtualSite
{
    public static class VirtualSiteCallContextLogging
    {
        public static IFmaLog WithVirtualSiteFromContext(this IFmaLog log) =>
            log.WithVirtualSiteId(VirtualSiteContext.FetchVirtualSiteContextGuid().Value);
    }
}
