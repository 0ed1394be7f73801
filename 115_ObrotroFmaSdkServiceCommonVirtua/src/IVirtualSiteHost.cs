/*
 * Hosts a virtual site: Start builds a context from a manager, descriptor and inter-service
 * manager, and Stop takes that context back.
 */
using Obrotro.Fma.Sdk.ServiceCommon.VirtualSite;
using Obrotro.Fma.Sdk.InterServiceManager;

namespace Obrotro.Fma.Sdk.ServiceCommon.VirtualSiteManager
{
    public interface IVirtualSiteHost
    {
        VirtualSiteContext Start(IVirtualSiteManager virtualSiteManager, IVirtualSiteDescriptor virtualSiteDescriptor, IInterServiceManager ism);
        void Stop(VirtualSiteContext virtualSiteContext);
    }
}
