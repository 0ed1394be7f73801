using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;
using Obrotro.Fma.Sdk.Utilities;
using Obrotro.Fma.Sdk.Utilities.Logging;

namespace Obrotro.Fma.Sdk.ServiceCommon.Settings
{
    /// <summary>
    /// Reads the service discovery settings, the environment variable first
    /// (SettingsConstants.ServiceDiscoverySettingEnv), then, on Windows only, the registry key
    /// ServiceRegistryConstants.ServiceDiscoveryKey. Each discovery is named by its settings' Name and
    /// carries the "key=value,..." text its settings class parses:
    ///   SERVICE_DISCOVERY_SETTINGS="static:Enabled=true,FmaServicesEndpoints=/etc/fma/endpoints.config|no-op:Enabled=false"
    ///   registry: one value per discovery, e.g. static = "Enabled=true".
    /// </summary>
    public static class ServiceDiscoverySettingsFactory
    {
        public static IEnumerable<IServiceDiscoverySettings> Get()
        {
            var entries = new List<KeyValuePair<string, string>>();
            var env = Environment.GetEnvironmentVariable(SettingsConstants.ServiceDiscoverySettingEnv);
            if (!string.IsNullOrEmpty(env))
            {
                foreach (var discovery in env.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    // The name ends at the first ':', so URLs in the settings text keep theirs.
                    var colon = discovery.IndexOf(':');
                    if (colon <= 0)
                    {
                        throw new FormatException($"{SettingsConstants.ServiceDiscoverySettingEnv}: '{discovery}' is not 'name:settings'");
                    }

                    entries.Add(new KeyValuePair<string, string>(discovery.Substring(0, colon).Trim(), discovery.Substring(colon + 1)));
                }
            }
            else if (OperatingSystem.IsWindows())
            {
                using (var key = Registry.LocalMachine.OpenSubKey(ServiceRegistryConstants.ServiceDiscoveryKey))
                {
                    if (key != null)
                    {
                        entries.AddRange(key.GetValueNames().Select(name => new KeyValuePair<string, string>(name, (string)key.GetValue(name))));
                    }
                }
            }

            var settings = entries.SelectMany(entry => Parse(entry.Key, entry.Value)).ToList();
            StaticLogHelper<StaticFmaLogBuilder>.TraceEntryExit("ServiceDiscoverySettingsFactory.Get: {0}", string.Join("; ", settings));
            return settings;
        }

        public static IEnumerable<IServiceDiscoverySettings> Parse(string name, string value)
        {
            switch (name.ToLowerInvariant())
            {
                case "svcregistry":
                    return ServiceRegistryDiscoverySettings.Parse(value);
                case "static":
                    return StaticServiceDiscoverySettings.Parse(value);
                case "no-op":
                    return new[] { new NoOpDiscoverySettings(ParseEnabled(value)) };
                case "configsvc":
                    return new[] { new CcsDiscoverySettings(ParseEnabled(value)) };
                default:
                    throw new ArgumentOutOfRangeException(nameof(name), name, "Unknown service discovery");
            }
        }

        // "Enabled=true|false" as StaticServiceDiscoverySettings.Parse reads it; false when absent.
        private static bool ParseEnabled(string value)
        {
            return StaticServiceDiscoverySettings.Parse(value).Single().Enabled;
        }
    }
}
