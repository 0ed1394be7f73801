using Obrotro.Fma.Sdk.ServiceCommon.VirtualSite;
using Obrotro.Fma.Sdk.Utilities;
using Obrotro.Fma.Sdk.Utilities.Logging;
using System;
using System.Runtime.InteropServices;

namespace Obrotro.Fma.Sdk.ServiceCommon.VirtualSiteProvider
{
	/// <summary>
	/// Factory class for obtaining instances of IVirtualSiteProvider
	/// </summary>
	public static class VirtualSiteProviderFactory
	{
		/// <summary>
		/// Obtain an instance of IVirtualSiteProvider for the specified service - the type of the
		/// returned provider is based on the configured service settings
		/// </summary>
		public static IVirtualSiteProvider Create(string serviceName, IVirtualSiteDBConnectionSettings dBConnectionSettings)
		{
			// The provider type comes from the shared service settings, so every service using
			// this overload gets the same kind of source.
			return Create(serviceName, Settings.ServiceSettings.Instance.VirtualSiteProviderType, dBConnectionSettings);
		}

		/// <summary>
		/// Obtain an instance of IVirtualSiteProvider for the specified service, forcing the provider
		/// type as specified
		/// </summary>
		public static IVirtualSiteProvider Create(string serviceName, VirtualSiteProviderType virtualSiteProviderType, IVirtualSiteDBConnectionSettings dBConnectionSettings)
		{
			StaticLogHelper<StaticFmaLogBuilder>.TraceEntryExit("VirtualSiteProviderFactory.Create: Service '{0}', type:{1}", serviceName, virtualSiteProviderType);

			switch (virtualSiteProviderType)
			{
				case VirtualSiteProviderType.Hklm:
					// Registry access exists only on Windows, so asking for Hklm elsewhere is
					// rejected with the same error as an unknown type.
					if (!RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
					{
						throw new ArgumentException("A valid VirtualSiteProviderType must be provided");
					}

					return new HklmVirtualSiteProvider(dBConnectionSettings);
				case VirtualSiteProviderType.Fallback:
					IVirtualSiteProvider provider;
					// Off Windows the fallback has no registry to fall back to, so it degrades to
					// the cloud provider alone instead of throwing the way Hklm does.
					if (!RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
					{
						provider = new CloudVirtualSiteProvider(serviceName);
					}
					else
					{
						// On Windows the cloud provider is consulted first and the registry
						// provider is the fallback; both are built here and owned by the wrapper.
						provider = new FallbackVirtualSiteProvider(
							serviceName,
							new CloudVirtualSiteProvider(serviceName),
							new HklmVirtualSiteProvider(dBConnectionSettings));
					}

					return provider;
				case VirtualSiteProviderType.Cloud:
					return new CloudVirtualSiteProvider(serviceName);
				case VirtualSiteProviderType.EnvVar:
					return new EnvVarVirtualSiteProvider();
				default:
					// Any value outside the four known types, including an undefined enum cast,
					// ends here.
					throw new ArgumentException("A valid VirtualSiteProviderType must be provided");
			}
		}
	}
}
