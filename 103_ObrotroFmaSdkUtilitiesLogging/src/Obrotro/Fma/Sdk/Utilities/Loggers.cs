/*
 * Provides one static access point for category loggers. After Initialize supplies a store, each
 * property returns that store's logger for its category. Before Initialize, or when the store
 * yields null for a category, each property falls back to StaticLogHelper's logger for
 * StaticFmaLogBuilder, whose BuildFmaLog returns FmaNullLog.Instance.
 */
using Obrotro.Fma.Sdk.Utilities.Logging;
using System;

namespace Obrotro.Fma.Sdk.Utilities
{

    public static class Loggers
    {
        private static ILoggerStore loggerStore;

        /// <summary>
        /// A later call replaces the store, while a null store throws rather than silently sending
        /// every property back to the fallback.
        /// </summary>
        public static void Initialize(ILoggerStore store)
        {
            loggerStore = store ?? throw new ArgumentNullException(nameof(store));
        }

        public static IFmaLog Base => loggerStore?.Base ?? StaticLogHelper<StaticFmaLogBuilder>.Logger;

        public static IFmaLog Dal => loggerStore?.Dal ?? StaticLogHelper<StaticFmaLogBuilder>.Logger;
        
        public static IFmaLog Ism => loggerStore?.Ism ?? StaticLogHelper<StaticFmaLogBuilder>.Logger;
        
        public static IFmaLog Cmdlet => loggerStore?.Cmdlet ?? StaticLogHelper<StaticFmaLogBuilder>.Logger;

        public static IFmaLog KeySharing => loggerStore?.KeySharing ?? StaticLogHelper<StaticFmaLogBuilder>.Logger;

        public static IFmaLog Task => loggerStore?.Task ?? StaticLogHelper<StaticFmaLogBuilder>.Logger;

        public static IFmaLog Filtering => loggerStore?.Filtering ?? StaticLogHelper<StaticFmaLogBuilder>.Logger;

        public static IFmaLog ConfigLogging => loggerStore?.ConfigLogging ?? StaticLogHelper<StaticFmaLogBuilder>.Logger;
    }

    public class StaticFmaLogBuilder : IStaticLogHelperFactory
    {
        public IFmaLog BuildFmaLog()
        {
            return FmaNullLog.Instance;
        }
    }

}
