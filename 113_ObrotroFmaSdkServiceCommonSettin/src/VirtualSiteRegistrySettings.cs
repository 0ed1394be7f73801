/*
 * Holds the virtual site registry address and the service pool id, both required at construction.
 * Get returns the copy cached on ServiceSettings.Instance if there is one. Otherwise it builds one
 * from the VIRTUAL_SITE_SETTINGS variable via Parse or, if that variable is unset, from the local
 * machine registry via ParseFromRegistry, and caches it there. Every path ends in the constructor,
 * so a missing address or pool id surfaces as an exception rather than a partial object.
 */
using System;
using System.Security;
using Obrotro.Fma.Sdk.Utilities;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Microsoft.Win32;

namespace Obrotro.Fma.Sdk.ServiceCommon.Settings
{
    public sealed class VirtualSiteRegistrySettings
    {
        public VirtualSiteRegistrySettings(Uri url, string servicePoolId)
        {
            // Logging runs before the null checks, so a rejected call still records which value
            // was missing.
            StaticLogHelper<StaticFmaLogBuilder>.TraceEntryExit(
                "VirtualSiteRegistrySettings.VirtualSiteRegistrySettings: servicePoolId:{0}, uri:{1}",
                string.IsNullOrEmpty(servicePoolId) ? "**missing**" : servicePoolId,
                (url == null) ? "**missing**" : url.ToString());
            Uri = url ?? throw new ArgumentNullException(nameof(url));
            // Only null is rejected; an empty pool id is accepted.
            ServicePoolId = servicePoolId ?? throw new ArgumentNullException(nameof(servicePoolId));
        }

        public Uri Uri { get; }
        public string ServicePoolId { get; }

        // format is Url=<value>,SVC_POOL_ID=<value>
        public static VirtualSiteRegistrySettings Parse(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                throw new ArgumentNullException(nameof(str));
            }

            Uri url = null;
            string servicePoolId = null;

            const string strLineSplitter = ",";
            foreach (var variable in str.Split(new[] {strLineSplitter}, StringSplitOptions.RemoveEmptyEntries))
            {
                const string varValueSplitter = "=";
                var fields = variable.Split(new[] {varValueSplitter}, StringSplitOptions.RemoveEmptyEntries);
                if (fields.Length != 2)
                {
                    continue;
                }

                if (fields[0].Equals("Url", StringComparison.OrdinalIgnoreCase) ||
                    fields[0].Equals("Uri", StringComparison.OrdinalIgnoreCase))
                {
                    // new Uri throws UriFormatException for a relative or malformed value. A URL
                    // containing '=', such as one with a query string, splits into more than two
                    // parts, is skipped, and leaves url null.
                    url = new Uri(fields[1]);
                }
                else if (fields[0].Equals("SVC_POOL_ID", StringComparison.OrdinalIgnoreCase))
                {
                    servicePoolId = fields[1];
                }
            }

            // If either key was absent, the constructor throws ArgumentNullException.
            return new VirtualSiteRegistrySettings(url, servicePoolId);
        }

        public static VirtualSiteRegistrySettings ParseFromRegistry()
        {
            Uri url = null;
            string servicePoolId = null;

            const string configKey = "SOFTWARE\\Obrotro\\Config";
            // A missing Config key leaves both values null, so the constructor throws.
            using (var key = Registry.LocalMachine.OpenSubKey(configKey))
            {
                if (key != null)
                {
                    const string vsrKey = "VirtualSiteRegistry";
                    var subKey = key.OpenSubKey(vsrKey, RegistryKeyPermissionCheck.Default,
                        System.Security.AccessControl.RegistryRights.ExecuteKey);
                    if (subKey != null)
                    {
                        using (subKey)
                        {
                            const string urlValue = "Url";
                            // A missing Url value makes GetValue return null, and new Uri then
                            // throws ArgumentNullException; a non-string value fails the cast.
                            url = new Uri((string) subKey.GetValue(urlValue));
                        }
                    }

                    const string servicePoolIdValue = "ServicePoolId";
                    // The pool id is read from the Config key itself, not from the
                    // VirtualSiteRegistry subkey.
                    servicePoolId = (string) key.GetValue(servicePoolIdValue);
                }
            }

            return new VirtualSiteRegistrySettings(url, servicePoolId);
        }

        public static VirtualSiteRegistrySettings Get()
        {
            VirtualSiteRegistrySettings vsrSettings;

            // Return singleton instance if set
            if (ServiceSettings.Instance.VirtualSiteRegistrySettings != null)
            {
                vsrSettings = ServiceSettings.Instance.VirtualSiteRegistrySettings;
            }
            else
            {
                // Otherwise search for environment value
                var str = Environment.GetEnvironmentVariable(SettingsConstants.VirtualSiteSettingsEnv);
                // A set but empty variable is not null, so it goes to Parse, which throws; the
                // registry is read only when the variable is unset.
                vsrSettings = str != null ? Parse(str) : ParseFromRegistry();
                ServiceSettings.Instance.VirtualSiteRegistrySettings = vsrSettings;
            }

            return vsrSettings;
        }
    }
}
