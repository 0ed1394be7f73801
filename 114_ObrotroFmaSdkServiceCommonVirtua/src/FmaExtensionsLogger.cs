using System;
using System.Collections.Generic;
using Microsoft.Extensions.Logging;

namespace Obrotro.Fma.Sdk.Utilities.Logging
{
    /// <summary>
    /// A Microsoft.Extensions.Logging logger (as the cloud store clients take) that writes to an
    /// <see cref="IFmaLog"/>: entries at or above the given level ("Error", "Warning", ...; an unknown
    /// name means Error), with the given properties attached; Error and Critical as errors.
    /// </summary>
    public sealed class FmaExtensionsLogger : ILogger
    {
        private readonly LogLevel _level;
        private readonly IReadOnlyCollection<KeyValuePair<string, object>> _properties;
        private IFmaLog _log;

        public FmaExtensionsLogger(IFmaLog log, string level, IReadOnlyCollection<KeyValuePair<string, object>> properties)
        {
            _properties = properties;
            _level = Enum.TryParse(level, true, out LogLevel parsed) ? parsed : LogLevel.Error;
            SetFmaLogger(log);
        }

        /// <summary>Writes from now on to this log, with the properties given at construction.</summary>
        public void SetFmaLogger(IFmaLog log) => _log = _properties == null ? log : log.WithProperties(_properties);

        public FmaExtensionsLogger(string level, IReadOnlyCollection<KeyValuePair<string, object>> properties)
            : this(Loggers.Base, level, properties)
        {
        }

        public IDisposable BeginScope<TState>(TState state) => null;

        public bool IsEnabled(LogLevel logLevel) => logLevel != LogLevel.None && logLevel >= _level;

        public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception exception, Func<TState, Exception, string> formatter)
        {
            if (!IsEnabled(logLevel))
            {
                return;
            }

            var message = formatter(state, exception);
            if (exception != null)
            {
                message += " " + exception;
            }

            if (logLevel >= LogLevel.Error)
            {
                _log.TraceErr("{0}", message);
            }
            else
            {
                _log.TraceMsg("{0}", message);
            }
        }
    }
}
