/*
 * Holds the settings for one service-registry discovery endpoint and builds them from a
 * comma-separated key=value string. Parse gathers every recognised key into locals, then lazily
 * maps each collected URL to a new instance that shares those values. The constructor stores the
 * values as read-only properties. When gateway routing is requested, it also resolves the host by
 * DNS and records the gateway chosen for its first address. ToString renders every value for
 * logging.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.Net;
using System.Globalization;
using System.Threading;

using Obrotro.Fma.Sdk.Utilities;
using Obrotro.Fma.Sdk.Utilities.Logging;
using System.Linq;

#endregion

namespace Obrotro.Fma.Sdk.ServiceCommon.Settings
{
	public sealed class ServiceRegistryDiscoverySettings : IServiceDiscoverySettings
	{
		/// <summary>
		/// Only uri is required. A null uri throws before any other property is set, while the
		/// other values are stored unchecked, so a zero or negative timeout or cache age passes
		/// through as given.
		/// </summary>
		public ServiceRegistryDiscoverySettings(Uri uri,
			bool enabled = false,
			bool anonymous = false,
			bool routeViaGateway = false,
			int timeoutInSec = ServiceRegistryConstants.DefaultTimeoutInSecondsValue,
			int maxCacheAgeInMin = ServiceRegistryConstants.DefaultMaxCacheAgeInMinValue,
			bool useGrpc = false,
			string tlsRootCertificateThumbprint = "",
			string tlsRootCertificateFile = "")
		{
			StaticLogHelper<StaticFmaLogBuilder>.TraceEntryExit("ServiceRegistryDiscoverySettings.ServiceRegistryDiscoverySettings: url:{0}, enabled:{1}, anonymous:{2}, routeViaGateway:{3}, TimeoutInSec:{4}, MaxCacheAgeInMin: {5}, useGrpc: {6}",
						uri, enabled, anonymous, routeViaGateway, timeoutInSec, maxCacheAgeInMin, useGrpc);

			Uri = uri ?? throw new ArgumentNullException((nameof(uri)));
			Enabled = enabled;
			Anonymous = anonymous;
			TimeoutInSec = timeoutInSec;
			MaxCacheAgeInMin = maxCacheAgeInMin;
			UseGrpc = useGrpc;

			TlsRootCertificateThumbprint = tlsRootCertificateThumbprint;
			TlsRootCertificateFile = tlsRootCertificateFile;

			// GatewayAddress stays null unless routing is requested and the host resolves; it is
			// computed once here and not refreshed if DNS later changes.
			if (routeViaGateway)
			{
				var subsUriBuilder = new UriBuilder(Uri);
				// Only the first address the lookup returns is used, and an empty result skips
				// gateway resolution entirely.
				IPAddress subsIP = Dns.GetHostAddresses(subsUriBuilder.Host).FirstOrDefault();

				if (subsIP != null)
				{
					GatewayAddress = Gateway.GetGatewayForDestination(subsIP);

					// The gateway lookup may give null, which the log shows as not-resolved while
					// the property stays null.
					StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("ServiceRegistryDiscoverySettings.ServiceRegistryDiscoverySettings: IP address '{0}' for host '{1}', will be routed through gateway '{2}'",
						subsIP.ToString(), subsUriBuilder.Host, (GatewayAddress != null) ? GatewayAddress.ToString() : "**not-resolved**");
				}
			}
		}

		public Uri Uri { get; }

		public bool Enabled { get; }

		/// <summary>
		/// The name is fixed and identical to the one on ServiceRegistrySettings, so it does not
		/// tell the two types apart.
		/// </summary>
		public string Name => "svcregistry";
		
		public bool Anonymous { get; }

		public IPAddress GatewayAddress { get; }

		public int TimeoutInSec { get; }

		public int MaxCacheAgeInMin { get; }

		public bool UseGrpc { get; }

		public string TlsRootCertificateThumbprint { get; }

		public string TlsRootCertificateFile { get; }

		/// <summary>
		/// Both a null and an empty string throw ArgumentNullException. Keys match
		/// case-insensitively and values are not trimmed, so an entry such as ' url=x' with a
		/// leading space is treated as an unknown key and ignored.
		/// </summary>
		public static IEnumerable<IServiceDiscoverySettings> Parse(string str)
		{
			if (string.IsNullOrEmpty(str))
			{
				throw new ArgumentNullException(nameof(str));
			}

			StaticLogHelper<StaticFmaLogBuilder>.TraceEntryExit("ServiceRegistryDiscoverySettings.Parse: {0}", str);

			var subsSettings = Enumerable.Empty<IServiceDiscoverySettings>();
			var enabled = false;
			var anonymous = false;
			var routeViaGateway = false;
			var settings = str.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
			var urlStrings = default(string[]);
			int maxCacheAgeInMinutes = ServiceRegistryConstants.DefaultMaxCacheAgeInMinValue;
			int timeoutInSec = ServiceRegistryConstants.DefaultTimeoutInSecondsValue;
			bool useGrpc = false;
			string tlsRootCertificateThumbprint = "";
			string tlsRootCertificateFile = "";

			foreach (var setting in settings)
			{
				// An entry counts only if it yields exactly two parts: 'timeout=30' gives
				// ['timeout','30'], while 'url=' or a value that itself contains '=' gives another
				// count and is skipped silently, as are unknown keys.
				var split = setting.Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
				if (split.Length == 2)
				{
					if (split[0].Equals("enabled", StringComparison.OrdinalIgnoreCase))
					{
						// bool.Parse accepts only true or false in any letter case and throws
						// FormatException otherwise, which aborts the whole parse.
						enabled = bool.Parse(split[1]);
					}
					else if (split[0].Equals("anonymous", StringComparison.OrdinalIgnoreCase))
					{
						anonymous = bool.Parse(split[1]);
					}
					else if (split[0].Equals("route_via_gateway", StringComparison.OrdinalIgnoreCase))
					{
						routeViaGateway = bool.Parse(split[1]);
					}
					else if (split[0].Equals("urls", StringComparison.OrdinalIgnoreCase) ||
							 split[0].Equals("uris", StringComparison.OrdinalIgnoreCase))
					{
						urlStrings = split[1].Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
					}
					else if (split[0].Equals("url", StringComparison.OrdinalIgnoreCase) ||
							 split[0].Equals("uri", StringComparison.OrdinalIgnoreCase))
					{
						urlStrings = new string[] { split[1] };
					}
					else if (split[0].Equals("timeout", StringComparison.OrdinalIgnoreCase))
					{
						// A non-numeric value throws FormatException and one outside the int range
						// throws OverflowException.
						timeoutInSec = int.Parse(split[1], CultureInfo.InvariantCulture);
					}
					else if (split[0].Equals("maxCacheAgeInMin", StringComparison.OrdinalIgnoreCase))
					{
						maxCacheAgeInMinutes = int.Parse(split[1], CultureInfo.InvariantCulture);
					}
					else if (split[0].Equals("use_grpc", StringComparison.OrdinalIgnoreCase))
					{
						useGrpc = bool.Parse(split[1]);
					}
					else if (split[0].Equals("grpc_root_cert_thumbprint", StringComparison.OrdinalIgnoreCase))
					{
						tlsRootCertificateThumbprint = split[1];
					}
					else if (split[0].Equals("grpc_root_cert", StringComparison.OrdinalIgnoreCase))
					{
						tlsRootCertificateFile = split[1];
					}
				}
			}

			// Without any URL key the result is empty rather than an error, whatever else was set.
			if (urlStrings != null)
			{
				// Select is deferred, so the work happens only when the caller enumerates, and
				// again on every enumeration, producing fresh instances each time. That work
				// includes building each Uri, which rejects relative ones with UriFormatException,
				// and any DNS lookup.
				subsSettings = urlStrings.Select(urlSplit =>
					new ServiceRegistryDiscoverySettings(new Uri(urlSplit, UriKind.Absolute), enabled, anonymous, routeViaGateway, timeoutInSec,
						maxCacheAgeInMinutes, useGrpc, tlsRootCertificateThumbprint: tlsRootCertificateThumbprint, tlsRootCertificateFile: tlsRootCertificateFile));
			}

			return subsSettings;
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture,
							     "ServiceRegistryDiscoverySettings(Url:'{0}', Enabled:{1}, Anonymous:{2}, Gateway:{3}, Timeout: {4}, MaxCacheAgeInMin: {5}, UseGrpc: {6}, TlsRootCertificateFile: '{7}', TlsRootCertificateThumbprint: '{8}')",
								 Uri, Enabled, Anonymous, GatewayAddress?.ToString() ?? "**not-set**", TimeoutInSec, MaxCacheAgeInMin, UseGrpc, TlsRootCertificateFile, TlsRootCertificateThumbprint);
		}
	}
}
