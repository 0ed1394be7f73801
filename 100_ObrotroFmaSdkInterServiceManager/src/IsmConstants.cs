namespace Obrotro.Fma.Sdk.InterServiceManager
{
    using Obrotro.Fma.Sdk.InterServiceManager.Types;
    using Obrotro.Fma.Sdk.Utilities;

    /// <summary>
    /// Implements constants for the Inter Service Manager (ISM) shared library.
    /// </summary>
    public static class IsmConstants
    {
        /// <summary>
        /// Registry key under HKEY_LOCAL_MACHINE read by ParseFromRegistry. When the key is absent,
        /// settings come from application configuration instead.
        /// </summary>
        internal const string ConfigKey = @"SOFTWARE\Obrotro\Config";

        /// <summary>
        /// Environment variable holding a comma-separated settings string for IsmSettings.Parse,
        /// for example "type=IsmLegacy,refreshSeconds=60". It takes precedence over both registry
        /// and application configuration.
        /// </summary>
        internal const string IsmSettingsEnv = "ISM_SETTINGS";

        /// <summary>
        /// Specifies the default Inter Service Manager (ISM) type.
        /// </summary>
        public const InterServiceManagerType DefaultType = InterServiceManagerType.IsmLegacy;

        /// <summary>
        /// The default interval at which to refresh service instance information.
        /// </summary>
        public const int DefaultRefreshSeconds = 120;

        /// <summary>
        /// The default initial interval at which to refresh service instance information.
        /// </summary>
        public const int DefaultInitialRefreshSeconds = 20;

        /// <summary>
        /// The default initial duration for which to refresh service instance 
        /// information at <see cref="DefaultInitialRefreshSeconds"/> interval.
        /// </summary>
        public const int DefaultInitialRefreshDurationSeconds = 150;

        /// <summary>
        /// The default duration for which to suspend a particular service instance
        /// in the event that it becomes unavailable.
        /// </summary>
        public const int DefaultSuspensionDurationSeconds = 5 * 60;

        /// <summary>
        /// The default duration for which to suspend a particular service instance
        /// in the event that it becomes unavailable during the initial refresh
        /// period.
        /// </summary>
        public static int DefaultInitialSuspensionDurationSeconds = FmaEnv.IsCloud ? 10 : DefaultSuspensionDurationSeconds;
    }
}
