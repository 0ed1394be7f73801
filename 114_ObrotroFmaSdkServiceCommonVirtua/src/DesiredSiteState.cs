/*
 * Target state requested for a virtual site: either inactive or active.
 */
namespace Obrotro.Fma.Sdk.ServiceCommon.VirtualSite
{
    public enum DesiredSiteState
    {
        Inactive = 0,
        Active = 1
    }
}
