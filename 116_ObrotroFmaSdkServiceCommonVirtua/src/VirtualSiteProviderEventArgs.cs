using System;
using System.Collections.Generic;
using Obrotro.Fma.Sdk.ServiceCommon.VirtualSite;

namespace Obrotro.Fma.Sdk.ServiceCommon.VirtualSiteProvider;

public sealed class VirtualSiteProviderEventArgs : EventArgs
{
    public VirtualSiteProviderEventArgs(IReadOnlyCollection<IVirtualSiteDescriptor> virtualSites)
    {
        VirtualSites = virtualSites;
    }

    /// <summary>
    /// Private getter: handlers cannot read the site list from these args.
    /// </summary>
    private IReadOnlyCollection<IVirtualSiteDescriptor> VirtualSites { get; }
}
