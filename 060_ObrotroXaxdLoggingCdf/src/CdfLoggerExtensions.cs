/*
 * Adds ILogger extension overloads that take a TC value ahead of the usual logging arguments and
 * forward each call to the generic ILogger.Log method. Every overload wraps the TC value into a
 * new CdfLoggerState together with either a format string plus argument array or a single message.
 * It then passes the chosen LogLevel, an EventId (default when none is given), an exception (null
 * when none is given) and one shared formatter that renders the state through its ToString.
 * BeginScope instead hands the TC value itself to the logger as scope state. Apart from that
 * shared formatter delegate, nothing is kept between calls.
 */
using Obrotro.Diagnostics.Tracing;
using Microsoft.Extensions.Logging;
using System;
using System.Runtime.CompilerServices;

namespace Obrotro.Xaxd.Logging.Cdf
{
    /// <summary>
    /// Each level region holds eight overloads, covering every combination of with or without an
    /// EventId, with or without an exception, and a format plus params array versus a single
    /// message. The Log region covers the same eight shapes with the level supplied by the caller,
    /// so adding a shape means adding it to all seven regions to keep them aligned.
    /// </summary>
    public static class CdfLoggerExtensions
    {
        /// <summary>
        /// Created once in the static initializer and shared by every overload below. It ignores
        /// its exception argument and returns whatever the state's ToString produces. The exception
        /// reaches the logger only through Log's own exception parameter, so whether it shows up in
        /// output is decided by the logger, not by this text. The null-forgiving operator at each
        /// use site only quiets nullable analysis and changes nothing at run time.
        /// </summary>
        private static readonly Func<CdfLoggerState, Exception?, string> _messageFormatter = (CdfLoggerState state, Exception? _) => state.ToString();

        #region ########## LogDebug ##########
        /// <summary>
        /// Fullest debug shape: EventId, exception, then a format whose trailing arguments C# packs
        /// into the args array. The format and the array are handed to CdfLoggerState as they are;
        /// nothing is formatted in this method.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void LogDebug(this ILogger logger, TC traceContext, EventId eventId, Exception? exception, string format, params object?[] args)
        {
            // C# evaluates all arguments before the call, so the CdfLoggerState and the params
            // array are created even if the logger then decides Debug is not enabled.
            logger.Log(LogLevel.Debug, eventId, new CdfLoggerState(traceContext, format, args), exception, _messageFormatter!);
        }

        /// <summary>
        /// An int works as the EventId because EventId converts implicitly from int; for example
        /// LogDebug(tc, 42, "done {0}", x) binds here with Id 42 and args holding only x.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void LogDebug(this ILogger logger, TC traceContext, EventId eventId, string format, params object?[] args)
        {
            // A null exception means the entry carries no exception for any provider.
            logger.Log(LogLevel.Debug, eventId, new CdfLoggerState(traceContext, format, args), null, _messageFormatter!);
        }

        /// <summary>
        /// Without an EventId the exception comes second; a literal null there, as in LogDebug(tc,
        /// null, "msg"), binds to the Exception? overload that takes a message rather than to this
        /// one, because string beats object for the last argument and the non-params form wins
        /// ties.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void LogDebug(this ILogger logger, TC traceContext, Exception? exception, string format, params object?[] args)
        {
            // default here is default(EventId), whose Id is 0 and Name is null; every overload
            // without an EventId parameter sends that value.
            logger.Log(LogLevel.Debug, default, new CdfLoggerState(traceContext, format, args), exception, _messageFormatter!);
        }

        /// <summary>
        /// Shortest format shape. A call with no trailing arguments, such as LogDebug(tc, "ready"),
        /// does not land here, because the message overload applies without expanding params and C#
        /// prefers that form.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void LogDebug(this ILogger logger, TC traceContext, string format, params object?[] args)
        {
            logger.Log(LogLevel.Debug, default, new CdfLoggerState(traceContext, format, args), null, _messageFormatter!);
        }

        /// <summary>
        /// Message overloads give CdfLoggerState no argument array; the text goes to its
        /// two-argument constructor, so no params array is allocated for these calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void LogDebug(this ILogger logger, TC traceContext, EventId eventId, Exception? exception, string message)
        {
            // Same routing as the format version above; only the CdfLoggerState constructor
            // differs.
            logger.Log(LogLevel.Debug, eventId, new CdfLoggerState(traceContext, message), exception, _messageFormatter!);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void LogDebug(this ILogger logger, TC traceContext, EventId eventId, string message)
        {
            logger.Log(LogLevel.Debug, eventId, new CdfLoggerState(traceContext, message), null, _messageFormatter!);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void LogDebug(this ILogger logger, TC traceContext, Exception? exception, string message)
        {
            logger.Log(LogLevel.Debug, default, new CdfLoggerState(traceContext, message), exception, _messageFormatter!);
        }

        /// <summary>
        /// Most basic form: level Debug, EventId 0, no exception, only the TC value and the text in
        /// the state.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void LogDebug(this ILogger logger, TC traceContext, string message)
        {
            logger.Log(LogLevel.Debug, default, new CdfLoggerState(traceContext, message), null, _messageFormatter!);
        }
        #endregion ########## LogDebug ##########

        #region ########## LogTrace ##########
        /// <summary>
        /// Same eight shapes as the debug group, with LogLevel.Trace, the lowest enum value, so any
        /// minimum level set above Trace excludes these entries.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void LogTrace(this ILogger logger, TC traceContext, EventId eventId, Exception? exception, string format, params object?[] args)
        {
            // The exception is passed to Log directly and never reaches CdfLoggerState, so the
            // state text cannot contain it.
            logger.Log(LogLevel.Trace, eventId, new CdfLoggerState(traceContext, format, args), exception, _messageFormatter!);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void LogTrace(this ILogger logger, TC traceContext, EventId eventId, string format, params object?[] args)
        {
            logger.Log(LogLevel.Trace, eventId, new CdfLoggerState(traceContext, format, args), null, _messageFormatter!);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void LogTrace(this ILogger logger, TC traceContext, Exception? exception, string format, params object?[] args)
        {
            logger.Log(LogLevel.Trace, default, new CdfLoggerState(traceContext, format, args), exception, _messageFormatter!);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void LogTrace(this ILogger logger, TC traceContext, string format, params object?[] args)
        {
            // With an empty args array, as in LogTrace(tc, "x {0}", y) with y omitted, this
            // overload is not chosen; see the debug format notes on how a lone string binds to the
            // message form.
            logger.Log(LogLevel.Trace, default, new CdfLoggerState(traceContext, format, args), null, _messageFormatter!);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void LogTrace(this ILogger logger, TC traceContext, EventId eventId, Exception? exception, string message)
        {
            logger.Log(LogLevel.Trace, eventId, new CdfLoggerState(traceContext, message), exception, _messageFormatter!);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void LogTrace(this ILogger logger, TC traceContext, EventId eventId, string message)
        {
            logger.Log(LogLevel.Trace, eventId, new CdfLoggerState(traceContext, message), null, _messageFormatter!);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void LogTrace(this ILogger logger, TC traceContext, Exception? exception, string message)
        {
            logger.Log(LogLevel.Trace, default, new CdfLoggerState(traceContext, message), exception, _messageFormatter!);
        }

        /// <summary>
        /// Calls like LogTrace(tc, text) with a runtime string bind here, even if the string
        /// contains braces, because the message form is picked before the params form.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void LogTrace(this ILogger logger, TC traceContext, string message)
        {
            logger.Log(LogLevel.Trace, default, new CdfLoggerState(traceContext, message), null, _messageFormatter!);
        }
        #endregion ########## LogTrace ##########

        #region ########## LogInformation ##########
        /// <summary>
        /// Information group, same eight shapes; only the LogLevel constant differs from the groups
        /// around it.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void LogInformation(this ILogger logger, TC traceContext, EventId eventId, Exception? exception, string format, params object?[] args)
        {
            logger.Log(LogLevel.Information, eventId, new CdfLoggerState(traceContext, format, args), exception, _messageFormatter!);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void LogInformation(this ILogger logger, TC traceContext, EventId eventId, string format, params object?[] args)
        {
            logger.Log(LogLevel.Information, eventId, new CdfLoggerState(traceContext, format, args), null, _messageFormatter!);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void LogInformation(this ILogger logger, TC traceContext, Exception? exception, string format, params object?[] args)
        {
            logger.Log(LogLevel.Information, default, new CdfLoggerState(traceContext, format, args), exception, _messageFormatter!);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void LogInformation(this ILogger logger, TC traceContext, string format, params object?[] args)
        {
            // The args array is kept by reference in the new state, so changing its elements after
            // this call returns can alter what a provider later renders if it formats lazily.
            logger.Log(LogLevel.Information, default, new CdfLoggerState(traceContext, format, args), null, _messageFormatter!);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void LogInformation(this ILogger logger, TC traceContext, EventId eventId, Exception? exception, string message)
        {
            logger.Log(LogLevel.Information, eventId, new CdfLoggerState(traceContext, message), exception, _messageFormatter!);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void LogInformation(this ILogger logger, TC traceContext, EventId eventId, string message)
        {
            logger.Log(LogLevel.Information, eventId, new CdfLoggerState(traceContext, message), null, _messageFormatter!);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void LogInformation(this ILogger logger, TC traceContext, Exception? exception, string message)
        {
            logger.Log(LogLevel.Information, default, new CdfLoggerState(traceContext, message), exception, _messageFormatter!);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void LogInformation(this ILogger logger, TC traceContext, string message)
        {
            logger.Log(LogLevel.Information, default, new CdfLoggerState(traceContext, message), null, _messageFormatter!);
        }
        #endregion ########## LogInformation ##########

        #region ########## LogWarning ##########
        /// <summary>
        /// Warning group, same eight shapes and argument order as the others.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void LogWarning(this ILogger logger, TC traceContext, EventId eventId, Exception? exception, string format, params object?[] args)
        {
            logger.Log(LogLevel.Warning, eventId, new CdfLoggerState(traceContext, format, args), exception, _messageFormatter!);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void LogWarning(this ILogger logger, TC traceContext, EventId eventId, string format, params object?[] args)
        {
            logger.Log(LogLevel.Warning, eventId, new CdfLoggerState(traceContext, format, args), null, _messageFormatter!);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void LogWarning(this ILogger logger, TC traceContext, Exception? exception, string format, params object?[] args)
        {
            // Exception second, format third, matching the order used in every level group of this
            // class.
            logger.Log(LogLevel.Warning, default, new CdfLoggerState(traceContext, format, args), exception, _messageFormatter!);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void LogWarning(this ILogger logger, TC traceContext, string format, params object?[] args)
        {
            logger.Log(LogLevel.Warning, default, new CdfLoggerState(traceContext, format, args), null, _messageFormatter!);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void LogWarning(this ILogger logger, TC traceContext, EventId eventId, Exception? exception, string message)
        {
            logger.Log(LogLevel.Warning, eventId, new CdfLoggerState(traceContext, message), exception, _messageFormatter!);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void LogWarning(this ILogger logger, TC traceContext, EventId eventId, string message)
        {
            logger.Log(LogLevel.Warning, eventId, new CdfLoggerState(traceContext, message), null, _messageFormatter!);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void LogWarning(this ILogger logger, TC traceContext, Exception? exception, string message)
        {
            logger.Log(LogLevel.Warning, default, new CdfLoggerState(traceContext, message), exception, _messageFormatter!);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void LogWarning(this ILogger logger, TC traceContext, string message)
        {
            logger.Log(LogLevel.Warning, default, new CdfLoggerState(traceContext, message), null, _messageFormatter!);
        }
        #endregion ########## LogWarning ##########

        #region ########## LogError ##########
        /// <summary>
        /// Error group. Its exception overloads are the usual choice for failures, and the
        /// exception object still travels beside the state rather than inside it.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void LogError(this ILogger logger, TC traceContext, EventId eventId, Exception? exception, string format, params object?[] args)
        {
            logger.Log(LogLevel.Error, eventId, new CdfLoggerState(traceContext, format, args), exception, _messageFormatter!);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void LogError(this ILogger logger, TC traceContext, EventId eventId, string format, params object?[] args)
        {
            logger.Log(LogLevel.Error, eventId, new CdfLoggerState(traceContext, format, args), null, _messageFormatter!);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void LogError(this ILogger logger, TC traceContext, Exception? exception, string format, params object?[] args)
        {
            logger.Log(LogLevel.Error, default, new CdfLoggerState(traceContext, format, args), exception, _messageFormatter!);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void LogError(this ILogger logger, TC traceContext, string format, params object?[] args)
        {
            logger.Log(LogLevel.Error, default, new CdfLoggerState(traceContext, format, args), null, _messageFormatter!);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void LogError(this ILogger logger, TC traceContext, EventId eventId, Exception? exception, string message)
        {
            // The EventId is passed through unchanged, so an int like 500 given at the call site
            // arrives as Id 500 with no name.
            logger.Log(LogLevel.Error, eventId, new CdfLoggerState(traceContext, message), exception, _messageFormatter!);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void LogError(this ILogger logger, TC traceContext, EventId eventId, string message)
        {
            logger.Log(LogLevel.Error, eventId, new CdfLoggerState(traceContext, message), null, _messageFormatter!);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void LogError(this ILogger logger, TC traceContext, Exception? exception, string message)
        {
            logger.Log(LogLevel.Error, default, new CdfLoggerState(traceContext, message), exception, _messageFormatter!);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void LogError(this ILogger logger, TC traceContext, string message)
        {
            logger.Log(LogLevel.Error, default, new CdfLoggerState(traceContext, message), null, _messageFormatter!);
        }
        #endregion ########## LogError ##########

        #region ########## LogCritical ##########
        /// <summary>
        /// Critical is the highest level that carries entries; LogLevel.None above it serves only
        /// as a filter value.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void LogCritical(this ILogger logger, TC traceContext, EventId eventId, Exception? exception, string format, params object?[] args)
        {
            logger.Log(LogLevel.Critical, eventId, new CdfLoggerState(traceContext, format, args), exception, _messageFormatter!);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void LogCritical(this ILogger logger, TC traceContext, EventId eventId, string format, params object?[] args)
        {
            logger.Log(LogLevel.Critical, eventId, new CdfLoggerState(traceContext, format, args), null, _messageFormatter!);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void LogCritical(this ILogger logger, TC traceContext, Exception? exception, string format, params object?[] args)
        {
            logger.Log(LogLevel.Critical, default, new CdfLoggerState(traceContext, format, args), exception, _messageFormatter!);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void LogCritical(this ILogger logger, TC traceContext, string format, params object?[] args)
        {
            logger.Log(LogLevel.Critical, default, new CdfLoggerState(traceContext, format, args), null, _messageFormatter!);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void LogCritical(this ILogger logger, TC traceContext, EventId eventId, Exception? exception, string message)
        {
            logger.Log(LogLevel.Critical, eventId, new CdfLoggerState(traceContext, message), exception, _messageFormatter!);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void LogCritical(this ILogger logger, TC traceContext, EventId eventId, string message)
        {
            logger.Log(LogLevel.Critical, eventId, new CdfLoggerState(traceContext, message), null, _messageFormatter!);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void LogCritical(this ILogger logger, TC traceContext, Exception? exception, string message)
        {
            logger.Log(LogLevel.Critical, default, new CdfLoggerState(traceContext, message), exception, _messageFormatter!);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void LogCritical(this ILogger logger, TC traceContext, string message)
        {
            // Same zero EventId and null exception defaults as the simplest overload in each other
            // level group.
            logger.Log(LogLevel.Critical, default, new CdfLoggerState(traceContext, message), null, _messageFormatter!);
        }
        #endregion ########## LogCritical ##########

        #region ########## Log ##########
        /// <summary>
        /// Level-agnostic forms take the LogLevel after the TC value, unlike the library's own Log
        /// extensions, which take it first. Passing LogLevel.None still reaches Log; whether
        /// anything is written is left to the logger.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void Log(this ILogger logger, TC traceContext, LogLevel logLevel, string format, params object?[] args)
        {
            // This call binds to ILogger's generic instance Log, not back to these extensions,
            // because instance methods take precedence over extension methods; the Log overloads
            // here therefore never call themselves.
            logger.Log(logLevel, default, new CdfLoggerState(traceContext, format, args), null, _messageFormatter!);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void Log(this ILogger logger, TC traceContext, LogLevel logLevel, EventId eventId, string format, params object?[] args)
        {
            logger.Log(logLevel, eventId, new CdfLoggerState(traceContext, format, args), null, _messageFormatter!);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void Log(this ILogger logger, TC traceContext, LogLevel logLevel, Exception? exception, string format, params object?[] args)
        {
            logger.Log(logLevel, default, new CdfLoggerState(traceContext, format, args), exception, _messageFormatter!);
        }

        /// <summary>
        /// Fullest format form with a caller-chosen level, equivalent to the level-specific fullest
        /// overloads when logLevel matches their constant.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void Log(this ILogger logger, TC traceContext, LogLevel logLevel, EventId eventId, Exception? exception, string format, params object?[] args)
        {
            logger.Log(logLevel, eventId, new CdfLoggerState(traceContext, format, args), exception, _messageFormatter!);
        }

        /// <summary>
        /// Message variants of Log; as in the level groups, a call with just a string after the
        /// level binds here rather than to the params form.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void Log(this ILogger logger, TC traceContext, LogLevel logLevel, string message)
        {
            logger.Log(logLevel, default, new CdfLoggerState(traceContext, message), null, _messageFormatter!);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void Log(this ILogger logger, TC traceContext, LogLevel logLevel, EventId eventId, string message)
        {
            logger.Log(logLevel, eventId, new CdfLoggerState(traceContext, message), null, _messageFormatter!);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void Log(this ILogger logger, TC traceContext, LogLevel logLevel, Exception? exception, string message)
        {
            logger.Log(logLevel, default, new CdfLoggerState(traceContext, message), exception, _messageFormatter!);
        }

        /// <summary>
        /// Fullest message form with a caller-chosen level: EventId and exception both forwarded as
        /// given.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void Log(this ILogger logger, TC traceContext, LogLevel logLevel, EventId eventId, Exception? exception, string message)
        {
            logger.Log(logLevel, eventId, new CdfLoggerState(traceContext, message), exception, _messageFormatter!);
        }
        #endregion ########## Log ##########

        /// <summary>
        /// Passes the TC value itself, not a CdfLoggerState, as scope state, with the explicit type
        /// argument fixing TState to TC. Entries logged while the scope is open can be associated
        /// with it by providers that record scopes. Disposing the returned handle ends the scope,
        /// so callers normally hold it in a using block and end nested scopes in reverse order.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IDisposable BeginScope(this ILogger logger, TC traceContext)
        {
            return logger.BeginScope<TC>(traceContext)!;
        }
    }
}
