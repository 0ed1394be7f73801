using Obrotro.Fma.Sdk.ServiceCommon.VirtualSite;
using System;
using System.Collections.Generic;

namespace Obrotro.Fma.Sdk.ServiceCommon.VirtualSiteProvider
{
	/// <summary>
	/// Defines functionality required in order to be a provider of virtual sites
	/// </summary>
	public interface IVirtualSiteProvider
	{
		/// <summary>
		/// Event triggered when the list of virtual sites changes
		/// </summary>
		event EventHandler<VirtualSiteProviderEventArgs> VirtualSitesChanged;

		/// <summary>
		/// List the virtual sites in this VSR
		/// </summary>
		IReadOnlyCollection<IVirtualSiteDescriptor> VirtualSites();

		/// <summary>
		/// Lists the virtual site IDs that a service is joined to
		/// </summary>
		/// <param name="svcName">Name of the service</param>
		IReadOnlyCollection<string> VirtualSiteIds(string svcName);
	}
}
