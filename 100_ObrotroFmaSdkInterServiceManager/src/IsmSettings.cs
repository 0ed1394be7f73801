namespace Obrotro.Fma.Sdk.InterServiceManager
{
    using System;
    using System.Configuration;
    using System.Globalization;
    using System.Runtime.InteropServices;
    using Obrotro.Fma.Sdk.InterServiceManager.Types;
    using Obrotro.Fma.Sdk.Utilities;
    using Obrotro.Fma.Sdk.Utilities.Logging;
    using Microsoft.Win32;

    /// <summary>
    /// Holds the run-time settings for the ISM
    ///  to connect to the services.
    /// </summary>
    public sealed class IsmSettings
    {
        /// <summary>
        /// Cached settings shared by the whole process. While null, the next read of Instance
        /// rebuilds them from their sources.
        /// </summary>
        private static IsmSettings instance;

        /// <summary>
        /// Gets or sets the settings for the Inter Service Manager (ISM) shared library.
        /// </summary>
        public static IsmSettings Instance
        {
            get
            {
                // Every read goes through Get, so the first read builds and caches the settings.
                return Get();
            }

            set
            {
                // Assigning null clears the cache, so the next read reloads from environment,
                // registry or application configuration.
                instance = value;
            }
        }

        /// <summary>
        /// Creates a new instance of <see cref="IsmSettings"/>.
        /// </summary>
        /// <param name="type">ISM type.</param>
        /// <param name="refreshPeriod">Regular refresh period.</param>
        /// <param name="intialRefreshPeriod">Inital refresh period.</param> 
        /// <param name="suspensionDuration">Suspension time for instances after service is expected to be up</param>
        /// <param name="initialSuspensionDuration">Suspension time for initial period</param>
        /// <param name="initialRefreshDuration">Duration for which to refresh with the initial
        /// refresh period</param>
        public IsmSettings(InterServiceManagerType type, int refreshPeriod, int intialRefreshPeriod, int suspensionDuration, int initialSuspensionDuration, int initialRefreshDuration)
        {
            IsmType = type;
            RefreshPeriodSeconds = refreshPeriod;
            InitialRefreshPeriodSeconds = intialRefreshPeriod;
            SuspensionDurationSeconds = suspensionDuration;
            InitialSuspensionDurationSeconds = initialSuspensionDuration;
            InitialRefreshDurationSeconds = initialRefreshDuration;
            StaticLogHelper<StaticFmaLogBuilder>.TraceEntryExit("IsmSettings.IsmSettings: type:{0}, refresh period:{1}, initial refresh period:{2}, suspension duration:{3}, initial suspension duration:{4}", IsmType, RefreshPeriodSeconds, InitialRefreshPeriodSeconds, SuspensionDurationSeconds, InitialSuspensionDurationSeconds);
        }

        /// <summary>
        /// Gets the type of Inter Service Manager (ISM).
        /// </summary>
        public InterServiceManagerType IsmType { get; }

        /// <summary>
        /// Gets the interval at which to refresh service instance information.
        /// </summary>
        public int RefreshPeriodSeconds { get; }

        /// <summary>
        /// Gets the initial interval at which to refresh service instance information.
        /// </summary>
        public int InitialRefreshPeriodSeconds { get; }

        /// <summary>
        /// Gets the duration for which to suspend a particular service instance
        /// in the event that it becomes unavailable.
        /// </summary>
        public int SuspensionDurationSeconds { get; }

        /// <summary>
        /// Gets the duration for which to suspend a particular service instance
        /// in the event that it becomes unavailable during the initial refresh
        /// period.
        /// </summary>
        public int InitialSuspensionDurationSeconds { get; }

        /// <summary>
        /// Gets the duration for which to refresh with the initial
        /// refresh period.
        /// </summary>
        public int InitialRefreshDurationSeconds { get; }

        /// <summary>
        /// Parses ISM settings from a string.
        /// </summary>
        /// <param name="str">The string to parse.</param>
        /// <returns>A new ISM settings instance.</returns>
        public static IsmSettings Parse(string str)
        {
            // Whitespace-only input is not rejected here. It yields all defaults because no entry
            // contains a key/value pair.
            if (string.IsNullOrEmpty(str))
            {
                throw new ArgumentNullException(nameof(str));
            }

            InterServiceManagerType type = IsmConstants.DefaultType;
            int refreshPeriod = IsmConstants.DefaultRefreshSeconds;
            int initialRefreshPeriod = IsmConstants.DefaultInitialRefreshSeconds;
            int suspensionDuration = IsmConstants.DefaultSuspensionDurationSeconds;
            int initialSuspensionDuration = IsmConstants.DefaultInitialSuspensionDurationSeconds;
            int initialRefreshDuration = IsmConstants.DefaultInitialRefreshDurationSeconds;
            // Entries are "key=value" with case-insensitive keys. Unknown keys are ignored, and a
            // repeated key keeps its last value. Keys left out keep their defaults.
            foreach (string setting in str.Split(
                new char[] { ',' },
                StringSplitOptions.RemoveEmptyEntries))
            {
                // "a=" and "a=b=c" do not split into exactly two parts, so the pair check below
                // ignores them.
                string[] pair = setting.Split(
                    new char[] { '=' },
                    StringSplitOptions.RemoveEmptyEntries);
                if (pair.Length == 2)
                {
                    if (pair[0].Equals("type", StringComparison.OrdinalIgnoreCase))
                    {
                        // Unlike the registry and app-config paths, a bad value here throws.
                        // Enum.Parse throws ArgumentException, and int.Parse throws
                        // FormatException or OverflowException.
                        type =
                            (InterServiceManagerType)Enum.Parse(
                                typeof(InterServiceManagerType),
                                pair[1],
                                true);
                    }
                    else if (pair[0].Equals("refreshSeconds", StringComparison.OrdinalIgnoreCase))
                    {
                        refreshPeriod =
                            int.Parse(
                                pair[1],
                                CultureInfo.InvariantCulture);
                    }
                    else if (pair[0].Equals("initialRefreshSeconds", StringComparison.OrdinalIgnoreCase))
                    {
                        initialRefreshPeriod =
                            int.Parse(
                                pair[1],
                                CultureInfo.InvariantCulture);
                    }
                    else if (pair[0].Equals("suspensionSeconds", StringComparison.OrdinalIgnoreCase))
                    {
                        suspensionDuration =
                            int.Parse(
                                pair[1],
                                CultureInfo.InvariantCulture);
                    }
                    else if (pair[0].Equals("initialSuspensionSeconds", StringComparison.OrdinalIgnoreCase))
                    {
                        initialSuspensionDuration =
                            int.Parse(
                                pair[1],
                                CultureInfo.InvariantCulture);
                    }
                    else if (pair[0].Equals("initialRefreshDurationSeconds", StringComparison.OrdinalIgnoreCase))
                    {
                        initialRefreshDuration =
                            int.Parse(
                                pair[1],
                                CultureInfo.InvariantCulture);
                    }
                }
            }

            return new IsmSettings(
                type,
                refreshPeriod,
                initialRefreshPeriod,
                suspensionDuration,
                initialSuspensionDuration,
                initialRefreshDuration);
        }

        /// <summary>
        /// Parses the ISM settings from the registry.
        /// </summary>
        /// <returns>A new ISM settings instance.</returns>
        public static IsmSettings ParseFromRegistry()
        {
            InterServiceManagerType type = IsmConstants.DefaultType;
            int refreshPeriod = IsmConstants.DefaultRefreshSeconds;
            int initialRefreshPeriod = IsmConstants.DefaultInitialRefreshSeconds;
            int suspensionDuration = IsmConstants.DefaultSuspensionDurationSeconds;
            int initialSuspensionDuration = IsmConstants.DefaultInitialSuspensionDurationSeconds;
            int initialRefreshDuration = IsmConstants.DefaultInitialRefreshDurationSeconds;
            bool configFound = false;
            // OpenSubKey returns null when the key does not exist. The whole block is then skipped
            // and null is returned.
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(IsmConstants.ConfigKey))
            {
                if (key != null)
                {
                    object value;
                    // The value must be a string (REG_SZ). Any other registry type fails the cast
                    // and throws.
                    if (Enum.TryParse((string)key.GetValue("IsmType"), true, out InterServiceManagerType parsedType))
                    {
                        type = parsedType;
                        configFound = true;
                    }

                    value = key.GetValue("IsmRefreshPeriodSeconds");
                    if (value != null)
                    {
                        // Numeric values must be stored as DWORD to unbox as int. Any other type
                        // throws InvalidCastException.
                        refreshPeriod = (int)value;
                        configFound = true;
                    }

                    value = key.GetValue("IsmInitialRefreshPeriodSeconds");
                    if (value != null)
                    {
                        initialRefreshPeriod = (int)value;
                        configFound = true;
                    }

                    value = key.GetValue("IsmSuspensionDurationSeconds");
                    if (value != null)
                    {
                        suspensionDuration = (int)value;
                        configFound = true;
                    }

                    value = key.GetValue("IsmInitialSuspensionDurationSeconds");
                    if (value != null)
                    {
                        initialSuspensionDuration = (int)value;
                        configFound = true;
                    }

                    value = key.GetValue("IsmInitialRefreshDurationSeconds");
                    if (value != null)
                    {
                        initialRefreshDuration = (int)value;
                        configFound = true;
                    }
                }
            }

            // Null is returned only when no recognised value exists. This lets GetIgnoreCache
            // callers fall through to application configuration.
            if (configFound)
            {
                return new IsmSettings(
                    type,
                    refreshPeriod,
                    initialRefreshPeriod,
                    suspensionDuration,
                    initialSuspensionDuration,
                    initialRefreshDuration);
            }

            return null;
        }

        /// <summary>
        /// Parses the ISM settings from the application configuration.
        /// </summary>
        /// <returns>A new ISM settings instance.</returns>
        public static IsmSettings ParseFromAppConfig()
        {
            InterServiceManagerType type = IsmConstants.DefaultType;
            // Missing or unparsable app settings silently keep the built-in defaults, so this
            // method never returns null.
            string typeStr = ConfigurationManager.AppSettings["IsmType"];
            if (typeStr != null)
            {
                if (Enum.TryParse(typeStr, true, out InterServiceManagerType parsedType))
                {
                    type = parsedType;
                }
            }

            int refreshPeriod = IsmConstants.DefaultRefreshSeconds;
            string refreshPeriodStr = ConfigurationManager.AppSettings["IsmRefreshPeriodSeconds"];
            if (refreshPeriodStr != null)
            {
                // TryParse here uses the current culture, unlike Parse, which uses
                // InvariantCulture.
                if (int.TryParse(refreshPeriodStr, out int parsedRefreshPeriod))
                {
                    refreshPeriod = parsedRefreshPeriod;
                }
            }
            int initialRefreshDuration = IsmConstants.DefaultInitialRefreshDurationSeconds;
            string initialRefreshDurationStr = ConfigurationManager.AppSettings["IsmInitialRefreshDurationSeconds"];
            if (initialRefreshDurationStr != null)
            {
                if (int.TryParse(initialRefreshDurationStr, out int parsedInitialRefreshDuration))
                {
                    initialRefreshDuration = parsedInitialRefreshDuration;
                }
            }
            int initialRefreshPeriod = IsmConstants.DefaultInitialRefreshSeconds;
            string initialRefreshPeriodStr = ConfigurationManager.AppSettings["IsmInitialRefreshPeriodSeconds"];
            if (initialRefreshPeriodStr != null)
            {
                if (int.TryParse(initialRefreshPeriodStr, out int parsedInitialRefreshPeriod))
                {
                    initialRefreshPeriod = parsedInitialRefreshPeriod;
                }
            }

            int suspensionDuration = IsmConstants.DefaultSuspensionDurationSeconds;
            string suspensionDurationStr = ConfigurationManager.AppSettings["IsmSuspensionDurationSeconds"];
            if (suspensionDurationStr != null)
            {
                if (int.TryParse(suspensionDurationStr, out int parsedSuspensionDuration))
                {
                    suspensionDuration = parsedSuspensionDuration;
                }
            }

            int initialSuspensionDuration = IsmConstants.DefaultInitialSuspensionDurationSeconds;
            string initialSuspensionDurationStr = ConfigurationManager.AppSettings["IsmInitialSuspensionDurationSeconds"];
            if (initialSuspensionDurationStr != null)
            {
                if (int.TryParse(initialSuspensionDurationStr, out int parsedInitialSuspensionDuration))
                {
                    initialSuspensionDuration = parsedInitialSuspensionDuration;
                }
            }

            return new IsmSettings(
                type,
                refreshPeriod,
                initialRefreshPeriod,
                suspensionDuration,
                initialSuspensionDuration,
                initialRefreshDuration);
        }

        /// <summary>
        /// Gets the settings for the Inter Service Manager (ISM) shared library,
        /// ignoring the cached value (if any).
        /// </summary>
        /// <returns>The settings for the Inter Service Manager (ISM) shared library.</returns>
        public static IsmSettings GetIgnoreCache()
        {
            IsmSettings newInstance = null;

            // Try to create an instance from environment 
            // variables first
            string ismSettingsEnv = Environment.GetEnvironmentVariable(IsmConstants.IsmSettingsEnv);
            // A set but empty variable is passed to Parse, which throws. Only an unset variable
            // falls through to the registry.
            if (ismSettingsEnv != null)
            {
                newInstance = Parse(ismSettingsEnv);
            }

            // Try to create an instance from the registry next
            if (newInstance == null && RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                // The registry is consulted only on Windows and only when no environment variable
                // is set.
                newInstance = ParseFromRegistry();
            }

            return newInstance;
        }

        /// <summary>
        /// Gets the settings for the Inter Service Manager (ISM) shared library.
        /// </summary>
        /// <returns>The settings for the Inter Service Manager (ISM) shared library.</returns>
        public static IsmSettings Get()
        {
            if (instance != null)
            {
                return instance; 
            }

            // Try to create an instance from environment 
            // variables or the registry first
            var newInstance = GetIgnoreCache();

            // Use app config with fallback to built-in 
            // defaults if we do not have a new instance
            if (newInstance == null)
            {
                // Application configuration is the last source. Since it always returns an
                // instance, Get never returns null.
                newInstance = ParseFromAppConfig();
            }

            // The result is cached, so later changes to environment, registry or app settings are
            // not seen until Instance is set to null.
            instance = newInstance;
            return newInstance;
        }
    }
}
