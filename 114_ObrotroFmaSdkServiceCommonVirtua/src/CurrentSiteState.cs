/*
 * States a virtual site can currently report, including separate site-service stopping stages.
 */
namespace Obrotro.Fma.Sdk.ServiceCommon.VirtualSite
{
    public enum CurrentSiteState
    {
        Inactive = 0,
        Active = 1,
        SiteServicesStopping = 2,
        SiteServicesStopped = 3,
        Stopping = 4
    }
}
