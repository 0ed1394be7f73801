/*
 * Resolves two startup retry timings in milliseconds and caches the result in a static field
 * shared by the whole process. Get, also reached through the Instance getter, returns the cached
 * object if there is one. Otherwise it builds one from the SERVICE_STARTUP variable via Parse,
 * from a caller-supplied object, or from app.config via ParseFromAppConfig, and stores it. Both
 * parsers start from the SettingsConstants defaults and overwrite a value only when it parses as
 * an int, so neither rejects bad values. Setting Instance replaces the cache; setting it to null
 * makes the next Get resolve again.
 */
using System;

namespace Obrotro.Fma.Sdk.ServiceCommon.Settings
{
    /// <summary>
    /// Startup configuration for environments and deployment stacks that have slower startup period.
    /// </summary>
    public sealed class StartupEnvSettings
    {
        /// <summary>
        /// Process-wide cache, filled by the first Get that finds it null; later Get calls return
        /// it without rereading the environment or app.config.
        /// </summary>
        private static StartupEnvSettings _instance;

        public StartupEnvSettings(int startupRetryPeriodStartMaxMs, int startupRetryPeriodLimitMs)
        {
            StartupRetryPeriodStartMaxMs = startupRetryPeriodStartMaxMs;
            StartupRetryPeriodLimitMs = startupRetryPeriodLimitMs;
        }

        public static StartupEnvSettings Instance
        {
            // Calls Get with no argument, so the caller-supplied fallback step is skipped on this
            // path.
            get => Get();
            set => _instance = value;
        }

        /// <summary>
        /// Max duration (in milliseconds) between the job start and the next retry
        /// </summary>
        public int StartupRetryPeriodStartMaxMs { get; }

        /// <summary>
        /// Hard limit for retry period in ms
        /// </summary>
        public int StartupRetryPeriodLimitMs { get; }

        // format is StartupRetryPeriodStartMaxMs=10000,StartupRetryPeriodLimitMs=600000
        public static StartupEnvSettings Parse(string str)
        {
            // An empty string is rejected here; Get skips parsing when the variable is null or
            // empty.
            if (string.IsNullOrEmpty(str))
            {
                throw new ArgumentNullException(nameof(str));
            }

            const int defaultStartupRetryPeriodStartMaxMs = SettingsConstants.StartupRetryPeriodStartMaxMsDefault;
            const int defaultStartupRetryPeriodLimitMs = SettingsConstants.StartupRetryPeriodLimitMsDefault;

            // The defaults stay in place for any key that is absent, misspelled or unparsable.
            var startupRetryPeriodStartMaxMs = defaultStartupRetryPeriodStartMaxMs;
            var startupRetryPeriodLimitMs = defaultStartupRetryPeriodLimitMs;

            const string strLineSplitter = ",";
            foreach (var variable in str.Split(new[] {strLineSplitter}, StringSplitOptions.RemoveEmptyEntries))
            {
                const string varValueSplitter = "=";
                // Pairs that do not split into exactly two parts are ignored: "A=1=2" gives three
                // parts, and "A=" gives one because empty parts are removed. Names are not
                // trimmed, so " StartupRetryPeriodLimitMs=5" matches nothing.
                var fields = variable.Split(new[] {varValueSplitter}, StringSplitOptions.RemoveEmptyEntries);
                if (fields.Length != 2)
                {
                    continue;
                }

                if (fields[0].Equals(SettingsConstants.StartupRetryPeriodStartMaxMsName,
                    StringComparison.OrdinalIgnoreCase))
                {
                    // There is no range check, so zero or negative values are accepted, and a
                    // repeated key keeps its last parsable value. Example:
                    // "StartupRetryPeriodStartMaxMs=5000,StartupRetryPeriodLimitMs=abc" yields
                    // 5000 and 600000.
                    if (int.TryParse(fields[1], out var settingsStartupRetryPeriodStartMaxMs))
                    {
                        startupRetryPeriodStartMaxMs = settingsStartupRetryPeriodStartMaxMs;
                    }
                }
                else if (fields[0].Equals(SettingsConstants.StartupRetryPeriodLimitMsName,
                    StringComparison.OrdinalIgnoreCase))
                {
                    if (int.TryParse(fields[1], out var settingsStartupRetryPeriodLimitMs))
                    {
                        startupRetryPeriodLimitMs = settingsStartupRetryPeriodLimitMs;
                    }
                }
            }

            return new StartupEnvSettings(startupRetryPeriodStartMaxMs, startupRetryPeriodLimitMs);
        }

        public static StartupEnvSettings ParseFromAppConfig()
        {
            var startupRetryPeriodStartMaxMs = SettingsConstants.StartupRetryPeriodStartMaxMsDefault;
            var startupRetryPeriodStartMaxMsStr =
                System.Configuration.ConfigurationManager.AppSettings[
                    SettingsConstants.StartupRetryPeriodStartMaxMsName];
            // A missing key reads as null and keeps the default; a present but non-numeric value
            // also keeps it.
            if (startupRetryPeriodStartMaxMsStr != null)
            {
                if (int.TryParse(startupRetryPeriodStartMaxMsStr, out var settingsStartupRetryPeriodStartMaxMs))
                {
                    startupRetryPeriodStartMaxMs = settingsStartupRetryPeriodStartMaxMs;
                }
            }

            var startupRetryPeriodLimitMs = SettingsConstants.StartupRetryPeriodLimitMsDefault;
            var startupRetryPeriodLimitMsStr =
                System.Configuration.ConfigurationManager.AppSettings[
                    SettingsConstants.StartupRetryPeriodLimitMsName];
            if (startupRetryPeriodLimitMsStr != null)
            {
                if (int.TryParse(startupRetryPeriodLimitMsStr, out var settingsStartupRetryPeriodLimitMs))
                {
                    startupRetryPeriodLimitMs = settingsStartupRetryPeriodLimitMs;
                }
            }

            return new StartupEnvSettings(startupRetryPeriodStartMaxMs, startupRetryPeriodLimitMs);
        }

        /// <summary>
        /// Order is cached instance, then SERVICE_STARTUP, then the passed settings, then
        /// app.config. The passed settings are used only when the variable is unset or empty.
        /// </summary>
        public static StartupEnvSettings Get(StartupEnvSettings registry = null)
        {
            StartupEnvSettings startupSettings = null;

            // Return singleton instance if set
            if (_instance != null)
            {
                startupSettings = _instance;
            }
            else
            {
                var str = Environment.GetEnvironmentVariable(SettingsConstants.TrustServiceStartupEnv);
                if (!string.IsNullOrEmpty(str))
                {
                    startupSettings = StartupEnvSettings.Parse(str);
                }

                // Reached only when SERVICE_STARTUP is unset or empty, because Parse returns a
                // non-null object whenever it runs.
                if ((startupSettings == null) && (registry != null))
                {
                    startupSettings = registry;
                }

                // Fallback to parsing from app.config as last resort
                if (startupSettings == null)
                {
                    startupSettings = StartupEnvSettings.ParseFromAppConfig();
                }

                // The chosen object is cached whatever its source, including the passed one, so a
                // later Get with a different argument still returns this first result.
                _instance = startupSettings;
            }

            return startupSettings;
        }
    }
}
