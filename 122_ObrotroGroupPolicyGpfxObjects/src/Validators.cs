using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Obrotro.Diagnostics.Tracing;
using Obrotro.GroupPolicy.GpfxObjects.Supports;
using Obrotro.GroupPolicy.GpfxObjects.VirtualChannel;

namespace Obrotro.GroupPolicy.GpfxObjects
{
    /// @brief Contains validation code for the GPFX settings.
    public sealed class Validators
    {
        private const string DirectScheme = "direct";
        private const string HttpScheme = "http://";
        private const string Socks5Scheme = "socks5://";

        /// <summary>
        /// Checks that a string is a UNC path
        /// </summary>
        /// <param name="value">The string to check</param>
        internal static bool IsUplRepositoryPathValid(string value)
        {
            // Outside the broker every value passes, so this check only constrains values set
            // through the broker.
            if (!GpfxLoader.IsCalledByBroker.Value)
            {
                return true;
            }
            if (string.IsNullOrWhiteSpace(value))
            {
                return false;
            }
            try
            {
                // Uri throws UriFormatException on a relative or malformed string; that case is
                // caught below and counts as invalid.
                return new Uri(value).IsUnc;
            }
            catch (UriFormatException)
            {
                return false;
            }
        }

        /// <summary>
        /// Checks that a string is a port number between 1 and 65534
        /// </summary>
        /// <param name="sPort">The string to check</param>
        public static bool IsPortStringValid(string sPort)
        {
            int port;
            // Both bounds are exclusive, so 0 and 65535 fail, while "1" and "65534" pass. Text
            // that is not a number fails without throwing.
            return int.TryParse(sPort, out port) && port > 0 && port < 65535;
        }

        /// <summary>
        /// Checks a value holding a maximum in the high word and a minimum in the low word
        /// </summary>
        /// <param name="value">The value to check</param>
        internal static bool IsMinMaxValid(int value)
        {
            // An arithmetic shift, so a negative value gives a negative max and fails the min <=
            // max test. For example 0x00320014 gives max 50 and min 20, which is valid.
            int max = value >> 16;
            int min = value & 65535;
            // min is masked to 16 bits and is never negative, so in practice this requires min <=
            // max <= 100.
            return min >= 0 && min <= max && max <= 100;
        }

        /// <summary>
        /// Checks that every USB optimization rule consists of valid name=value pairs
        /// </summary>
        /// <param name="values">The rules to check</param>
        internal static bool AreUsbOptimizationRulesValid(IEnumerable<string> values)
        {
            // A null or empty rule list is valid. A null element inside the list throws on Trim.
            var rules = values?.ToList();
            if (rules == null || !rules.Any())
            {
                return true;
            }
            // Text after '#' is dropped as a comment, and the rest is split on whitespace. Every
            // token must then be a known key with a hex or decimal value, for example "VID=0x046d
            // PID=c52b". A rule that is only a comment has no tokens, so it passes.
            return rules.All(rule => rule.Trim().Split('#')[0].Split()
                .Where(s => !string.IsNullOrEmpty(s.Trim()))
                .All(s => Regex.Match(s.Trim(), "^(Mode|VID|PID|REL|Class|Subclass|Port)=(0x)?[0-9a-f]+$", RegexOptions.IgnoreCase).Success));
        }

        /// <summary>
        /// Checks the entries of a virtual channel allow list
        /// </summary>
        /// <param name="list">The entries to check</param>
        internal static bool IsVcWhiteListValid(IEnumerable<string> list)
        {
            var entries = list?.ToArray();
            if (entries == null || !entries.Any())
            {
                return true;
            }
            // A single entry equal to the metadata's disabled marker is accepted as it stands,
            // without the comma check below.
            if (entries.Length == 1 && entries[0] == VirtualChannelWhiteList.ReadMetadata()["DisabledValue"])
            {
                return true;
            }
            foreach (var entry in entries)
            {
                var parts = entry.Split(',');
                // Each entry needs at least one comma, so a bare name fails.
                if (parts.Length <= 1)
                {
                    return false;
                }
                // The result of this call is not used; the name part only affects the outcome if
                // CheckValue throws.
                MultiStreamAssignment.CheckValue(parts[0]);
            }
            return true;
        }

        /// <summary>
        /// Checks a string of the form "loss,n;latency,m"
        /// </summary>
        /// <param name="value">The string to check</param>
        internal static bool IsLossThresholdsValid(string value)
        {
            if (string.IsNullOrEmpty(value?.Trim()))
            {
                return false;
            }
            // Only the first two sections are read, in fixed order, so "latency,5;loss,1" fails
            // and anything after a second ';' is ignored.
            var sections = value.Split(';');
            if (sections.Length < 2)
            {
                return false;
            }
            var loss = sections[0].Split(',');
            var latency = sections[1].Split(',');
            if (loss.Length < 2 || latency.Length < 2)
            {
                return false;
            }
            if (loss[0].Trim() != "loss" || latency[0].Trim() != "latency")
            {
                return false;
            }
            // An empty number counts as 0, so "loss,;latency," is valid.
            if (string.IsNullOrEmpty(loss[1].Trim()))
            {
                loss[1] = "0";
            }
            if (string.IsNullOrEmpty(latency[1].Trim()))
            {
                latency[1] = "0";
            }
            int lossPercent;
            if (!int.TryParse(loss[1].Trim(), out lossPercent) || !int.TryParse(latency[1].Trim(), out _))
            {
                return false;
            }
            // Latency only needs to parse as an int and may be negative. Loss must be a percentage
            // from 0 to 100.
            return lossPercent >= 0 && lossPercent <= 100;
        }

        /// <summary>
        /// Checks that a proxy is "direct" or a well formed http or socks5 URI
        /// </summary>
        /// <param name="value">The string to check</param>
        internal static bool IsRendezvousProxyValid(string value)
        {
            if (!GpfxLoader.IsCalledByBroker.Value)
            {
                return true;
            }
            // Unlike the UNC and port-range checks, an empty proxy is valid here; an empty proxy
            // or "direct" is accepted.
            if (string.IsNullOrEmpty(value))
            {
                return true;
            }
            value = value.Trim().ToLower();
            if (value == DirectScheme)
            {
                return true;
            }
            bool isHttp = value.StartsWith(HttpScheme, StringComparison.InvariantCulture);
            bool isSocks5 = value.StartsWith(Socks5Scheme, StringComparison.InvariantCulture);
            return (isHttp || isSocks5) && Uri.IsWellFormedUriString(value, UriKind.Absolute);
        }

        /// <summary>
        /// Checks that a proxy is "direct" or a well formed http URI
        /// </summary>
        /// <param name="value">The string to check</param>
        internal static bool IsVdaUpgradeProxyValid(string value)
        {
            // There is no broker gate here, so this check also applies outside the broker.
            if (string.IsNullOrEmpty(value))
            {
                return true;
            }
            value = value.Trim().ToLower();
            if (value == DirectScheme)
            {
                return true;
            }
            return value.StartsWith(HttpScheme, StringComparison.InvariantCulture) && Uri.IsWellFormedUriString(value, UriKind.Absolute);
        }

        /// <summary>
        /// Checks a port range of the form "low,high"
        /// </summary>
        /// <param name="value">The string to check</param>
        internal static bool IsRtpAudioPortRangeValid(string value)
        {
            if (!GpfxLoader.IsCalledByBroker.Value)
            {
                return true;
            }
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }
            // Exactly two parts are needed, and ushort parsing limits each to 0..65535. Equal
            // bounds form a single-port range, and parts are not trimmed, so "1000, 2000" fails.
            var ports = value.Split(',');
            if (ports.Length != 2)
            {
                return false;
            }
            ushort low, high;
            if (!ushort.TryParse(ports[0], out low) || !ushort.TryParse(ports[1], out high))
            {
                return false;
            }
            return low <= high;
        }

        /// <summary>
		/// Check is a string is a valid list of trusted URIs
		/// string spec is <value name="TrustedURIs">
		///   <comment>This specifies the list of URIs of trusted CloudStore, Store Gateway, and UserCenter Applications.</comment>
		///   <data_type>String</data_type>
		///   <read_only>false</read_only>
		///   <sensitive_data>false</sensitive_data>
		///   <value>*</value>
		///   <value_range max_length="3072" min_length="1" regular_expr="^(((http|https):\/\/(\S)+(:(\d{2,5}))?\/(\S)+\/Resources\/(Ica|Config)\/ListIcaConfiguration.ashx)+(,((http|https):\/\/(\S)+(:(\d{2,5}))?\/(\S)+\/Resources\/(Ica|Config)\/ListIcaConfiguration.ashx)+)*|\*)$"/>
		/// </value>
		/// </summary>
		/// <param name="value">The string to check</param>
		internal static bool IsWsTrustedOriginServerListValid(string value)
		{
			if (!GpfxLoader.IsCalledByBroker.Value)
			{
				return true;
			}
			// A null value throws here instead of returning false.
			if (value.Trim().Length == 0)
			{
				return false;
			}
			// Wildcard value
			if (value.Trim() == "*")
				return true;
			// Each comma-separated item only goes through the coarse length and port checks in
			// IsUrlValid, not the regular expression above.
			return value.Trim().Split(',').All<string>(IsUrlValid);
		}

		/// <summary>
		/// Length check url
		/// Requirement:
		/// valid url format
		/// should be no more than 65535 charater total
		/// scheme should be no more than 32 charater
		/// host name should be no more than 256 charater
		/// port range is 0 ~ 65535
		/// </summary>
		/// <param name="url"></param>
		/// <returns></returns>
		internal static bool IsUrlValid(string url)
		{
			if (!GpfxLoader.IsCalledByBroker.Value)
			{
				return true;
			}
			int maxUrlLength = 65535;
			int maxSchemeLength = 32;
			int maxHostLength = 256;
			int minPort = 0;
			int maxPort = 65535;

			// The length is measured before trimming, so surrounding spaces count toward the
			// limit.
			if (url.Length > maxUrlLength || url.Length == 0)
			{
				return false;
			}

			string[] urlParts = url.Trim().TrimEnd('/').Split(new string[] { "://", ":"}, StringSplitOptions.None);
			if (urlParts.Length > 3 || urlParts.Length == 0)
			{
			    return false;
			}

			if (urlParts[0].Length > maxSchemeLength)
			{
				return false;
			}

			// The host length is only checked when there is no port part.
			if (urlParts.Length == 2 && urlParts[1].Length > maxHostLength)
			{
				return false;
			}

			if (urlParts.Length == 3)
			{
				int port = 0;
				// A port part that still carries a path, such as "443/path", fails to parse and
				// makes the URL invalid.
				if (int.TryParse(urlParts[2].Trim(), out port) == false)
				{
					return false;
				}

				if (port < minPort || port > maxPort)
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Check is a string is a mulit-length of a reboot custom message
		/// string spec is <value name="RebootCustomMessageText">
		///   <comment>This setting specifies the custom message text script to display to end users when the automatic reboot is enabled.  When automatic reboot is enabled, users are notified 15 minutes before the machine reboot using this message.  Multiple custom messages cannot be used for different users.  Please refer to the configuration guide for information on how to customize the message text.</comment>
		///   <data_type>String</data_type>
		///   <read_only>false</read_only>
		///   <sensitive_data>false</sensitive_data>
		///   <value>[RemainingMinutes]|[LogonTime]|PUBLISHEDAPP[publishedApplicationName]|End of your server session.</value>
		///   <value_range max_length="3072" min_length="1"/>
		/// </value>
		/// </summary>
		/// <param name="value">The string to check</param>
		internal static bool IsRebootCustomMessageTextValid(string value)
		{
			if (!GpfxLoader.IsCalledByBroker.Value)
			{
				return true;
			}
			// A null value throws; the bounds match the value_range length limits above.
			int length = value.Length;
			return (length >= 1 && length <= 3072);
		}

		/// <summary>
		/// Check is a string is a mulit-length of a app failure exclusion list
		/// string spec is <value name="AppFailureExclusionList">
		///   <comment>The items in the list are assumed to be comma separated lists containing the .exe filename match strings.  An app failure related to any application name matching an entry in the exclude list will not generate an event.</comment>
		///   <data_type>String</data_type>
		///   <read_only>false</read_only>
		///   <sensitive_data>false</sensitive_data>
		///   <value>wfcrun32.exe, wfica32.exe</value>
		///   <value_range max_length="131072" min_length="1"/>
		/// </value>
		/// </summary>
		/// <param name="value">The string to check</param>
		internal static bool IsAppFailureExclusionListValid(string value)
		{
			if (!GpfxLoader.IsCalledByBroker.Value)
			{
				return true;
			}
			// A blank list is valid, but an empty item such as "a.exe,,b.exe" is not.
			if (string.IsNullOrWhiteSpace(value))
				return true;
			var names = value.Split(',');
			return names.Length != 0 && names.All( v => !string.IsNullOrEmpty(v.Trim()) );
		}

		/// <summary>
		/// Check is a string is a mulit-length of a URL list
		/// string spec is <value name="StoreFrontAddressHostName">
		///   <comment>If using the policy-based Application Publishing method, EDT requires the StoreFront address to access The StoreFront web store or XenApp service.  Please indicate this by specifying the configured FQDN of the StoreFront server.</comment>
		///   <data_type>String</data_type>
		///   <read_only>false</read_only>
		///   <sensitive_data>false</sensitive_data>
		///   <value>http://storefront.example/Obrotro/StoreWeb</value>
		///   <value_range max_length="3072" min_length="1"/>
		/// </value>
		/// </summary>
		/// <param name="value">The string to check</param>
		internal static bool IsUrlListValid(string value)
		{
			if (!GpfxLoader.IsCalledByBroker.Value)
			{
				return true;
			}

			if (string.IsNullOrWhiteSpace(value))
			{
				return true;
			}
			// Items are split on ';', despite the comma wording elsewhere; an empty item such as a
			// trailing ';' fails.
			var urls = value.Split(';');
			return urls.Length != 0 && urls.All( url => !string.IsNullOrEmpty(url.Trim()) );
		}

		/// <summary>
		/// A null candidate array accepts any value. Otherwise a matched name is removed, so a
		/// repeated name fails on its second use.
		/// </summary>
		private static bool IsUpdCompressionEntryValid(string entry, IDictionary<string, string[]> candidates)
		{
			if (entry.Trim() == "")
				return false;

			var kvPair = entry.Split('=');
			if (kvPair.Length != 2)
				return false;
			var name = kvPair[0].Trim();
			var value = kvPair[1].Trim();
			if (String.IsNullOrEmpty(name) || String.IsNullOrEmpty(value))
				return false;

			if (!candidates.ContainsKey(name))
				return false;
			if (candidates[name] == null)
				return true;
			if (candidates[name].All(c => c != value))
				return false;
			// The removal is what rejects duplicates; it mutates the dictionary, which is why the
			// caller builds a fresh one on every call.
			candidates.Remove(name);
			return true;
		}

		/// <summary>
		/// Check is a string is a mulit-length of UPD Compression Defaults
		/// string spec is <value name="UpdCompressionDefaults">
		///   <comment>This settings allows administrator to configure the default values for the compression setting fields. This means as the default values set in Studio UI only the field which was cofigured using this setting will have the default value. The items in the list are assumed to be comma separated name=value pair.</comment>
		///   <data_type>String</data_type>
		///   <read_only>false</read_only>
		///   <sensitive_data>false</sensitive_data>
		///   <value>ImageCompression=HighQuality,HeavyweightCompression=false,ImageCaching=false,FontCaching=true,AllowNonAdminsToModify=false</value>
		///   <value_range max_length="131072" min_length="1"/>
		/// </value>
		/// </summary>
		/// <param name="value">The string to check</param>
		internal static bool IsUpdCompressionDefaultsValid(string value)
		{
			if (!GpfxLoader.IsCalledByBroker.Value)
			{
				return true;
			}

			if (string.IsNullOrWhiteSpace(value))
			{
				return true;
			}

			// Commas and semicolons both separate entries. Exactly five entries are needed, and
			// with duplicates rejected, each key must appear exactly once.
			var names = value.Trim('"').Split(new char [] { ',', ';' });
			if (names.Length != 5)
				return false;

			var validValues = new Dictionary<string, string[]>
			{
				{ "ImageCompression", new [] { "BestQuality", "StandardQuality", "HighQuality", "ReducedQuality" }},
				{ "HeavyweightCompression", new [] { "true", "True", "false", "False" }},
				{ "ImageCaching", new [] { "true", "True", "false", "False" }},
				{ "FontCaching", new [] { "true", "True", "false", "False" }},
				{ "AllowNonAdminsToModify", new [] { "true", "True", "false", "False" }}
			};
			return names.All(e => IsUpdCompressionEntryValid(e, validValues));
		}
    }
}
