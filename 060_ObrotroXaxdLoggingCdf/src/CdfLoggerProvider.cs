using System;
using System.Threading;
using Microsoft.Extensions.Logging;
using Obrotro.Diagnostics.Tracing;

namespace Obrotro.Xaxd.Logging.Cdf
{
    /// <summary>
    /// Registers the CDF logger with Microsoft.Extensions.Logging: each category gets a
    /// <see cref="CdfLogger"/> whose trace module is named after the category and configured
    /// through the setting getter (TraceProvider.Type, TraceProvider.CategoryFilter, ...).
    /// </summary>
    public sealed class CdfLoggerProvider : ILoggerProvider, ISupportExternalScope
    {
        private readonly SettingGetter _settingGetter;
        private readonly LogLevel _logLevel;
        private IExternalScopeProvider _scopeProvider = new LoggerExternalScopeProvider();

        /// <param name="settingGetter">Where the trace settings come from; null uses TraceProviderFactory.SettingGetter.</param>
        /// <param name="logLevel">Lowest level written.</param>
        public CdfLoggerProvider(SettingGetter settingGetter = null, LogLevel logLevel = LogLevel.Trace)
        {
            _settingGetter = settingGetter ?? TraceProviderFactory.SettingGetter;
            _logLevel = logLevel;
            CdfLogger.OnNewProvider(GetProviderType(_settingGetter));
        }

        public ILogger CreateLogger(string categoryName)
        {
            return CdfLogger.CreateInstance(categoryName, _logLevel, _scopeProvider, _settingGetter);
        }

        public void SetScopeProvider(IExternalScopeProvider scopeProvider)
        {
            _scopeProvider = scopeProvider;
        }

        /// <summary>Waits until queued events are written.</summary>
        public void Dispose()
        {
            CdfLogger.QueueWait(Timeout.Infinite);
        }

        /// <summary>The trace provider type the settings select (TraceProvider.Type, else the factory default).</summary>
        private static Type GetProviderType(SettingGetter settingGetter)
        {
            string typeName = settingGetter(new SettingGetterContext(null, settingGetter), TraceProviderFactory.AppSettingsPrefix + "TraceProvider.Type");
            if (string.IsNullOrEmpty(typeName))
                typeName = TraceProviderFactory.ProviderType;
            typeName = TraceProviderFactory.ProviderTypeNameTransform(typeName);
            return typeof(TraceModule).Assembly.GetType(typeof(TraceModule).Namespace + "." + typeName, false)
                ?? typeof(TraceModule).Assembly.GetType(typeName, false)
                ?? Type.GetType(typeName, false)
                ?? typeof(NullProvider);
        }
    }
}
