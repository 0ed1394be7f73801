using System;
using System.Globalization;
using Obrotro.Fma.Sdk.Utilities;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Microsoft.Win32;

namespace Obrotro.Fma.Sdk.ServiceCommon.Settings
{
    /// <summary>
    /// Where the cloud data store is: its URI and control plane id. Read from the environment variable
    /// DATA_STORE_SETTINGS ("uri=...,controlplaneid=...") or else the registry values DatastoreUri and
    /// DatastoreControlPlaneId under SOFTWARE\Obrotro\Config; the result is kept in
    /// <see cref="ServiceSettings.DataStoreSettings"/>.
    /// </summary>
    public sealed class DataStoreSettings
    {
        public DataStoreSettings(Uri uri, string controlPlaneId)
        {
            Uri = uri ?? throw new ArgumentNullException(nameof(uri));
            ControlPlaneId = controlPlaneId;
        }

        public Uri Uri { get; }

        public string ControlPlaneId { get; }

        /// <summary>The configured settings, or null when no data store is configured.</summary>
        public static DataStoreSettings Get()
        {
            var settings = ServiceSettings.Instance.DataStoreSettings;
            if (settings != null)
            {
                return settings;
            }

            var env = Environment.GetEnvironmentVariable(DataStoreConstants.DataStoreSettingsEnv);
            if (!string.IsNullOrEmpty(env))
            {
                settings = Parse(env);
            }
            else if (OperatingSystem.IsWindows())
            {
                using (var key = Registry.LocalMachine.OpenSubKey(DataStoreConstants.ConfigKey))
                {
                    var uri = key?.GetValue(DataStoreConstants.DatastoreUriValue) as string;
                    if (!string.IsNullOrEmpty(uri))
                    {
                        settings = new DataStoreSettings(new Uri(uri, UriKind.Absolute),
                            key.GetValue(DataStoreConstants.DatastoreControlPlaneId) as string);
                    }
                }
            }

            StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("DataStoreSettings.Get: {0}", settings?.ToString() ?? "not configured");
            ServiceSettings.Instance.DataStoreSettings = settings;
            return settings;
        }

        /// <summary>Reads "uri=...,controlplaneid=..." (keys in any case); null without a uri.</summary>
        public static DataStoreSettings Parse(string str)
        {
            string uri = null;
            string controlPlaneId = null;
            foreach (var setting in str.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var split = setting.Split(new[] { '=' }, 2);
                if (split.Length != 2)
                {
                    continue;
                }

                var name = split[0].Trim();
                if (name.Equals("uri", StringComparison.OrdinalIgnoreCase) || name.Equals("url", StringComparison.OrdinalIgnoreCase))
                {
                    uri = split[1].Trim();
                }
                else if (name.Equals("controlplaneid", StringComparison.OrdinalIgnoreCase))
                {
                    controlPlaneId = split[1].Trim();
                }
            }

            return string.IsNullOrEmpty(uri) ? null : new DataStoreSettings(new Uri(uri, UriKind.Absolute), controlPlaneId);
        }

        public override string ToString() =>
            string.Format(CultureInfo.InvariantCulture, "DataStoreSettings(Uri:'{0}', ControlPlaneId:'{1}')", Uri, ControlPlaneId);
    }

    /// <summary>
    /// Settings of the HCL connection; nothing reads any of them yet, so only the holder is here.
    /// </summary>
    public sealed class HclSettings
    {
    }

    /// <summary>
    /// Settings of the service reaper (environment variable SERVICE_REAPER_SETTINGS); nothing reads
    /// any of them yet, so only the holder is here.
    /// </summary>
    public sealed class ServiceReaperSettings
    {
    }
}
