using Obrotro.Fma.Sdk.Utilities.StringInterpolation;
using FmaLog;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace Obrotro.Fma.Sdk.Utilities.Logging
{
    /// <summary>
    /// Extensions for IFmaLog for tracing Performance-related messages to the default FMA logger.
    /// </summary>
    public static class LoggingPerformanceExtensions
    {
        /// <summary>
        /// Performance messages default to Urgent, the same as errors and info.
        /// </summary>
        internal const SeverityLevel DefaultPerformanceLevel = SeverityLevel.Urgent;


        /// <summary>
        /// Check if the 'logger' is configured to trace Performance messages with a severity of <see cref="DefaultPerformanceLevel"/>.
        /// </summary>
        public static bool IsTracingPerformance(this IFmaLog logger) => logger.IsTracingPerformance(DefaultPerformanceLevel);


        /// <summary>
        /// Check if the 'logger' is configured to trace Performance messages with a severity of 'level'.
        /// </summary>
        public static bool IsTracingPerformance(this IFmaLog logger, SeverityLevel level) => logger.IsTracing(new LogSettings(Category.Performance, level));


        /// <summary>
        /// Write a Performance message to the logger with the requested severity 'level'.
        /// </summary>
        public static void TracePerformance(this IFmaLog logger, SeverityLevel level, [InterpolatedStringHandlerArgument(nameof(logger), nameof(level))] MsgStringHandler builder)
        {
            // Formatting and writing both happen only when MsgStringHandler has enabled this
            // logger and level.
            if (builder.Enabled) logger.TraceUnsafe(new LogSettings(Category.Performance, level), builder.logCapture.ToStringBuilder());
        }


        /// <summary>
        /// Write a Performance message to the logger with the <see cref="DefaultPerformanceLevel"/> severity.
        /// </summary>
        public static void TracePerformance(this IFmaLog logger, [InterpolatedStringHandlerArgument(nameof(logger))] MsgStringHandler builder)
        {
            // The handler sees only the logger. DefaultPerformanceLevel needs to match the level
            // it checked, or a message may be written or dropped against the check.
            if (builder.Enabled) logger.TraceUnsafe(new LogSettings(Category.Performance, DefaultPerformanceLevel), builder.logCapture.ToStringBuilder());
        }


        /// <summary>
        /// Format a Performance message with the requested severity 'level'.
        /// </summary>
        public static void TracePerformance(this IFmaLog logger, SeverityLevel level, [StringSyntax("CompositeFormat")] string format)
        {
            // There is no Enabled guard; the level filter is left to the logger's Trace method.
            logger.Trace(Category.Performance, level, format);
        }


        /// <summary>
        /// Format a Performance message with the <see cref="DefaultPerformanceLevel"/> severity.
        /// </summary>
        public static void TracePerformance(this IFmaLog logger, [StringSyntax("CompositeFormat")] string format)
        {
            logger.Trace(Category.Performance, DefaultPerformanceLevel, format);
        }


        /// <inheritdoc cref="TracePerformance(IFmaLog, SeverityLevel, string)"/>
        public static void TracePerformance<T0>(this IFmaLog logger, SeverityLevel level, [StringSyntax("CompositeFormat")] string format, T0 arg0)
        {
            logger.Trace(Category.Performance, level, format, arg0);
        }


        /// <inheritdoc cref="TracePerformance(IFmaLog, string)"/>
        public static void TracePerformance<T0>(this IFmaLog logger, [StringSyntax("CompositeFormat")] string format, T0 arg0)
        {
            logger.Trace(Category.Performance, DefaultPerformanceLevel, format, arg0);
        }


        /// <inheritdoc cref="TracePerformance(IFmaLog, SeverityLevel, string)"/>
        public static void TracePerformance<T0, T1>(this IFmaLog logger, SeverityLevel level, [StringSyntax("CompositeFormat")] string format, T0 arg0, T1 arg1)
        {
            logger.Trace(Category.Performance, level, format, arg0, arg1);
        }


        /// <inheritdoc cref="TracePerformance(IFmaLog, string)"/>
        public static void TracePerformance<T0, T1>(this IFmaLog logger, [StringSyntax("CompositeFormat")] string format, T0 arg0, T1 arg1)
        {
            logger.Trace(Category.Performance, DefaultPerformanceLevel, format, arg0, arg1);
        }


        /// <inheritdoc cref="TracePerformance(IFmaLog, SeverityLevel, string)"/>
        public static void TracePerformance<T0, T1, T2>(this IFmaLog logger, SeverityLevel level, [StringSyntax("CompositeFormat")] string format, T0 arg0, T1 arg1, T2 arg2)
        {
            logger.Trace(Category.Performance, level, format, arg0, arg1, arg2);
        }


        /// <inheritdoc cref="TracePerformance(IFmaLog, string)"/>
        public static void TracePerformance<T0, T1, T2>(this IFmaLog logger, [StringSyntax("CompositeFormat")] string format, T0 arg0, T1 arg1, T2 arg2)
        {
            logger.Trace(Category.Performance, DefaultPerformanceLevel, format, arg0, arg1, arg2);
        }


        /// <inheritdoc cref="TracePerformance(IFmaLog, SeverityLevel, string)"/>
        public static void TracePerformance(this IFmaLog logger, SeverityLevel level, [StringSyntax("CompositeFormat")] string format, params object[] args)
        {
            // The array is forwarded unchanged.
            logger.Trace(Category.Performance, level, format, args);
        }


        /// <inheritdoc cref="TracePerformance(IFmaLog, string)"/>
        public static void TracePerformance(this IFmaLog logger, [StringSyntax("CompositeFormat")] string format, params object[] args)
        {
            logger.Trace(Category.Performance, DefaultPerformanceLevel, format, args);
        }
    }
}
