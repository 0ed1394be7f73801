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
    /// The updated virtual site list delivered to handlers.
    /// </summary>
    public IReadOnlyCollection<IVirtualSiteDescriptor> VirtualSites { get; }
}
