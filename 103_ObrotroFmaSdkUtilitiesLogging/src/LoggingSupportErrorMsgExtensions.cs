using Obrotro.Fma.Sdk.Utilities.StringInterpolation;
using FmaLog;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace Obrotro.Fma.Sdk.Utilities.Logging
{
    /// <summary>
    /// Extensions for IFmaLog for tracing support error messages to the default FMA logger.
    /// </summary>
    public static class LoggingSupportErrorMsgExtensions
    {
        /// <summary>
        /// Support errors use Category.Error at Significant, not at Urgent like
        /// LoggingErrExtensions. CdfAndAOT also sends them to the second destination.
        /// </summary>
        internal const SeverityLevel DefaultMsgLevel = SeverityLevel.Significant;


        /// <summary>
        /// Check if the 'logger' is configured to trace a support error with a severity of <see cref="LoggingSupportErrorMsgExtensions.DefaultMsgLevel" />.
        /// </summary>
        public static bool IsTracingSupportError(this IFmaLog logger) => logger != null && logger.IsTracingSupportError(DefaultMsgLevel);


        /// <summary>
        /// Check if the 'logger' is configured to trace a support error with the requested severity 'level'.
        /// </summary>
        public static bool IsTracingSupportError(this IFmaLog logger, SeverityLevel level) => logger != null && logger.IsTracing(new LogSettings(Category.Error, level, LogDestinations.CdfAndAOT));


        /// <summary>
        /// Write a support error to the logger with the <see cref="DefaultMsgLevel"/> severity.
        /// </summary>
        public static void TraceSupportError(this IFmaLog logger, [InterpolatedStringHandlerArgument(nameof(logger))] MsgStringHandler builder)
        {
            // No overload takes a level, so every support error is written at DefaultMsgLevel.
            // Enabled has to come from the handler's logger-only constructor and its default
            // level.
            if (builder.Enabled) logger.TraceUnsafe(new LogSettings(Category.Error, DefaultMsgLevel, LogDestinations.CdfAndAOT), builder.logCapture.ToStringBuilder());
        }


        /// <summary>
        /// Format a support error to the logger with the <see cref="DefaultMsgLevel"/> severity.
        /// </summary>
        public static void TraceSupportError(this IFmaLog logger, [StringSyntax("CompositeFormat")] string format)
        {
            // This builds LogSettings directly and so uses the Trace overload that takes settings,
            // because the destination cannot be expressed through the category-and-level overload.
            logger.Trace(new LogSettings(Category.Error, DefaultMsgLevel, LogDestinations.CdfAndAOT), format);
        }


        /// <inheritdoc cref="TraceSupportError(IFmaLog, string)"/>
        public static void TraceSupportError<T0>(this IFmaLog logger, [StringSyntax("CompositeFormat")] string format, T0 arg0)
        {
            logger.Trace(new LogSettings(Category.Error, DefaultMsgLevel, LogDestinations.CdfAndAOT), format, arg0);
        }


        /// <inheritdoc cref="TraceSupportError(IFmaLog, string)"/>
        public static void TraceSupportError<T0, T1>(this IFmaLog logger, [StringSyntax("CompositeFormat")] string format, T0 arg0, T1 arg1)
        {
            logger.Trace(new LogSettings(Category.Error, DefaultMsgLevel, LogDestinations.CdfAndAOT), format, arg0, arg1);
        }


        /// <inheritdoc cref="TraceSupportError(IFmaLog, string)"/>
        public static void TraceSupportError<T0, T1, T2>(this IFmaLog logger, [StringSyntax("CompositeFormat")] string format, T0 arg0, T1 arg1, T2 arg2)
        {
            logger.Trace(new LogSettings(Category.Error, DefaultMsgLevel, LogDestinations.CdfAndAOT), format, arg0, arg1, arg2);
        }


        /// <inheritdoc cref="TraceSupportError(IFmaLog, string)"/>
        public static void TraceSupportError(this IFmaLog logger, [StringSyntax("CompositeFormat")] string format, params object[] args)
        {
            // The array is forwarded unchanged, with the same settings as the other overloads.
            logger.Trace(new LogSettings(Category.Error, DefaultMsgLevel, LogDestinations.CdfAndAOT), format, args);
        }
    }
}
