/*
 * Sends Microsoft.Extensions.Logging entries to an FMA log. Each entry is formatted, has any
 * exception text appended, is prefixed with the short name of T, and goes to the FMA call that
 * matches its level.
 */
using System;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Microsoft.Extensions.Logging;

namespace Obrotro.Xaxd.Wcf.Client.Core
{
    /// <summary>
    /// An <see cref="ILogger{T}"/> that writes to an FMA log: errors and criticals as errors, warnings
    /// as warnings, everything else as messages. A null FMA log drops every entry.
    /// </summary>
    public sealed class ILoggerToIFmaLog<T> : ILogger<T>
    {
        private readonly IFmaLog log;

        public ILoggerToIFmaLog(IFmaLog log)
        {
            this.log = log;
        }

        /// <summary>
        /// Scopes are not kept, so callers get null; a using block around BeginScope still works,
        /// because disposing null does nothing in C#.
        /// </summary>
        public IDisposable BeginScope<TState>(TState state) => null;

        public bool IsEnabled(LogLevel logLevel) => this.log != null && logLevel != LogLevel.None;

        public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception exception, Func<TState, Exception, string> formatter)
        {
            if (!this.IsEnabled(logLevel))
            {
                return;
            }

            string message = formatter != null ? formatter(state, exception) : state?.ToString();
            if (exception != null)
            {
                message += " " + exception;
            }

            switch (logLevel)
            {
                case LogLevel.Critical:
                case LogLevel.Error:
                    this.log.TraceErr("{0}: {1}", typeof(T).Name, message);
                    break;
                case LogLevel.Warning:
                    this.log.TraceWarning("{0}: {1}", typeof(T).Name, message);
                    break;
                case LogLevel.Trace:
                case LogLevel.Debug:
                    // Trace and Debug both map to the FMA Debug severity, so the two can't be told
                    // apart in the log; Information and other levels take the default TraceMsg
                    // overload.
                    this.log.TraceMsg(FmaLog.SeverityLevel.Debug, "{0}: {1}", typeof(T).Name, message);
                    break;
                default:
                    this.log.TraceMsg("{0}: {1}", typeof(T).Name, message);
                    break;
            }
        }
    }
}
