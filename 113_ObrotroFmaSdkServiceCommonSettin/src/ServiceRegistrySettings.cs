/*
 * Holds the settings used to register a service with the service registry and builds them from a
 * comma-separated key=value string. Beyond the discovery values, they carry a time-to-live in
 * minutes and a flag to hold registration until ready. Parse collects each recognised key into
 * locals and lazily maps every URL to a new instance sharing those values. The constructor stores
 * them read-only and, when gateway routing is on, resolves the host by DNS and keeps the gateway
 * for its first address. ToString renders the values for logging, leaving out the timeout and
 * cache age.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.Net;
using System.Globalization;

using Obrotro.Fma.Sdk.Utilities;
using Obrotro.Fma.Sdk.Utilities.Logging;
using System.Linq;

#endregion

namespace Obrotro.Fma.Sdk.ServiceCommon.Settings
{
	public sealed class ServiceRegistrySettings : IServiceRegistrySettings
	{
		/// <summary>
		/// Unlike the discovery settings, ttl has no default and must be supplied. It is stored as
		/// TtlInMinutes without a range check, and only a null uri is rejected.
		/// </summary>
		public ServiceRegistrySettings(Uri uri,
			int ttl,
			bool enabled = false,
			bool anonymous = false,
			bool routeViaGateway = false,
			int timeoutInSec = ServiceRegistryConstants.DefaultTimeoutInSecondsValue,
			int maxCacheAgeInMin = ServiceRegistryConstants.DefaultMaxCacheAgeInMinValue,
			bool useGrpc = false,
			string tlsRootCertificateThumbprint = "",
			string tlsRootCertificateFile = "",
			bool delayRegistrationUntilReady = false)
		{
			StaticLogHelper<StaticFmaLogBuilder>.TraceEntryExit("ServiceRegistrySettings.ServiceRegistrySettings: url:{0}, ttl:{1}, enabled:{2}, anonymous:{3}, routeViaGateway:{4}, TimeoutInSec:{5}, MaxCacheAgeInMin: {6}, useGrpc: {7}, delayUntilReady: {8}",
						   uri, ttl, enabled, anonymous, routeViaGateway, timeoutInSec, maxCacheAgeInMin, useGrpc, delayRegistrationUntilReady);

			Uri = uri ?? throw new ArgumentNullException((nameof(uri)));
			TtlInMinutes = ttl;
			Enabled = enabled;
			Anonymous = anonymous;
			TimeoutInSec = timeoutInSec;
			DelayRegistrationUntilReady = delayRegistrationUntilReady;
			MaxCacheAgeInMin = maxCacheAgeInMin;
			UseGrpc = useGrpc;

			TlsRootCertificateThumbprint = tlsRootCertificateThumbprint;
			TlsRootCertificateFile = tlsRootCertificateFile;

			// GatewayAddress stays null unless routing is requested and the host resolves; it is
			// computed once here and not refreshed later.
			if (routeViaGateway)
			{
				var subsUriBuilder = new UriBuilder(Uri);
				// Only the first address returned is used; an empty result leaves GatewayAddress
				// null.
				IPAddress subsIP = Dns.GetHostAddresses(subsUriBuilder.Host).FirstOrDefault();

				if (subsIP != null)
				{
					GatewayAddress = Gateway.GetGatewayForDestination(subsIP);

					// The gateway lookup may give null, which is logged as not-resolved while the
					// property stays null.
					StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("ServiceRegistrySettings.ServiceRegistrySettings: IP address '{0}' for host '{1}', will be routed through gateway '{2}'",
						subsIP.ToString(), subsUriBuilder.Host, (GatewayAddress != null) ? GatewayAddress.ToString() : "**not-resolved**");
				}
			}
		}

		public Uri Uri { get; }

		/// <summary>
		/// Comes from the ttl argument; Parse supplies DefaultTtlInMinutesValue when the string has
		/// no ttl key.
		/// </summary>
		public int TtlInMinutes{ get; }

		public bool Enabled { get; }

		public string Name => "svcregistry";
		
		public bool Anonymous { get; }

		public IPAddress GatewayAddress { get; }

		public int TimeoutInSec { get; }

		public int MaxCacheAgeInMin { get; }

		public bool UseGrpc { get; }

		/// <summary>
		/// Parsed from the 'delayuntilready' key and false unless that key is set.
		/// </summary>
		public bool DelayRegistrationUntilReady { get; }

		public string TlsRootCertificateThumbprint { get; }

		public string TlsRootCertificateFile { get; }

		/// <summary>
		/// Both a null and an empty string throw ArgumentNullException. Keys match
		/// case-insensitively, values are not trimmed, and unknown keys are ignored, so a misspelt
		/// key silently keeps its default.
		/// </summary>
		public static IEnumerable<IServiceRegistrySettings> Parse(string str)
		{
			if (string.IsNullOrEmpty(str))
			{
				throw new ArgumentNullException(nameof(str));
			}

			StaticLogHelper<StaticFmaLogBuilder>.TraceEntryExit("ServiceRegistrySettings.Parse: {0}", str);

			var subsSettings = Enumerable.Empty<IServiceRegistrySettings>();
			// Defaulting ttl here means a string with only a URL still produces a usable TTL.
			int ttl = ServiceRegistryConstants.DefaultTtlInMinutesValue;
			var enabled = false;
			var anonymous = false;
			var routeViaGateway = false;
			var settings = str.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
			var urlStrings = default(string[]);
			int timeoutInSec = ServiceRegistryConstants.DefaultTimeoutInSecondsValue;
			bool delayuntilready = false;
			bool useGrpc = false;
			string tlsRootCertificateThumbprint = "";
			string tlsRootCertificateFile = "";

			foreach (var setting in settings)
			{
				// An entry counts only if it yields exactly two parts: 'ttl=5' gives ['ttl','5'],
				// while 'ttl=' or a value containing '=' is skipped silently.
				var split = setting.Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
				if (split.Length == 2)
				{
					if (split[0].Equals("ttl", StringComparison.OrdinalIgnoreCase))
					{
						// A non-numeric ttl throws FormatException and one outside the int range
						// throws OverflowException, ending the parse.
						ttl = int.Parse(split[1], CultureInfo.InvariantCulture);
					}
					else if (split[0].Equals("enabled", StringComparison.OrdinalIgnoreCase))
					{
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
						timeoutInSec = int.Parse(split[1], CultureInfo.InvariantCulture);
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
					else if (split[0].Equals("delayuntilready", StringComparison.OrdinalIgnoreCase))
					{
						// bool.Parse accepts only true or false in any letter case and throws
						// FormatException otherwise.
						delayuntilready = bool.Parse(split[1]);
					}
				}
			}

			// With no URL key the result is an empty sequence, not an error.
			if (urlStrings != null)
			{
				// Deferred like the discovery parser, so URIs and DNS lookups are built on each
				// enumeration. Because no key sets a cache age, every instance gets the
				// constructor's DefaultMaxCacheAgeInMinValue.
				subsSettings = urlStrings.Select(urlSplit =>
					new ServiceRegistrySettings(new Uri(urlSplit, UriKind.Absolute), ttl, enabled, anonymous, routeViaGateway, 
						timeoutInSec, delayRegistrationUntilReady: delayuntilready, useGrpc: useGrpc,
						tlsRootCertificateThumbprint: tlsRootCertificateThumbprint, tlsRootCertificateFile: tlsRootCertificateFile));
			}

			return subsSettings;
		}

		/// <summary>
		/// Timeout and cache age are not printed, so two settings that differ only in those print
		/// identically.
		/// </summary>
		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture,
							     "ServiceRegistrySettings(Url:'{0}', TTL:{1}, Enabled:{2}, Anonymous:{3}, Gateway:{4}, UseGrpc: {5}, DelayRegistrationUntilReady: {6}, TlsRootCertificateFile: '{7}', TlsRootCertificateThumbprint: '{8}')",
								Uri, TtlInMinutes, Enabled, Anonymous, GatewayAddress?.ToString() ?? "**not-set**", UseGrpc, DelayRegistrationUntilReady, TlsRootCertificateFile, TlsRootCertificateThumbprint);
		}
	}
}
