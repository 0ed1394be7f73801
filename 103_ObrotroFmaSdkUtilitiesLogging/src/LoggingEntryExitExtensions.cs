using Obrotro.Fma.Sdk.Utilities.StringInterpolation;
using FmaLog;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;


namespace Obrotro.Fma.Sdk.Utilities.Logging
{
    /// <summary>
    /// Extensions for IFmaLog for tracing Entry/Exit-related messages to the default FMA logger.
    /// </summary>
    public static class LoggingEntryExitExtensions
    {
        /// <summary>
        /// Entry/Exit tracing defaults to Informational, while the error, info and performance
        /// helpers default to Urgent and the support helpers to Significant. Changing this constant
        /// changes both the IsTracingEntryExit() check and every overload that leaves out a level.
        /// </summary>
        internal const SeverityLevel DefaultEntryExitLevel = SeverityLevel.Informational;

        /// <summary>
        /// Check if the 'logger' is configured to trace Entry/Exit at the <see cref="DefaultEntryExitLevel"/> severity.
        /// </summary>
        public static bool IsTracingEntryExit(this IFmaLog logger) => logger.IsTracingEntryExit(DefaultEntryExitLevel);


        /// <summary>
        /// Check if the 'logger' is configured to trace Entry/Exit at the requested 'level' severity.
        /// </summary>
        public static bool IsTracingEntryExit(this IFmaLog logger, SeverityLevel level) => logger.IsTracing(new LogSettings(Category.Entry, level));


        /// <summary>
        /// Write a Entry/Exit log of the requested severity 'level'.
        /// </summary>
        public static void TraceEntryExit(this IFmaLog logger, SeverityLevel level, [InterpolatedStringHandlerArgument(nameof(logger), nameof(level))] MsgStringHandler builder)
        {
            // Enabled is set by MsgStringHandler from this logger and level before any
            // interpolation hole is formatted. When it is false, the captured text is never turned
            // into a StringBuilder and nothing is written. TraceUnsafe is reached only behind that
            // check, so the enabled test is not repeated here.
            if (builder.Enabled) logger.TraceUnsafe(new LogSettings(Category.Entry, level), builder.logCapture.ToStringBuilder());
        }


        /// <summary>
        /// Write a Entry/Exit log of <see cref="DefaultEntryExitLevel"/> severity.
        /// </summary>
        public static void TraceEntryExit(this IFmaLog logger, [InterpolatedStringHandlerArgument(nameof(logger))] MsgStringHandler builder)
        {
            // The handler attribute names only the logger here, so MsgStringHandler has to reach
            // its Enabled decision without a level argument. The LogSettings built below use
            // DefaultEntryExitLevel, and the handler's own default needs to match it, or the
            // enabled check and the written level can disagree.
            if (builder.Enabled) logger.TraceUnsafe(new LogSettings(Category.Entry, DefaultEntryExitLevel), builder.logCapture.ToStringBuilder());
        }


        /// <summary>
        /// Format a Entry/Exit log message with the requested severity 'level'.
        /// </summary>
        public static void TraceEntryExit(this IFmaLog logger, SeverityLevel level, [StringSyntax("CompositeFormat")] string format)
        {
            // Unlike the interpolated overloads, this path has no Enabled guard of its own. Any
            // level check is left to the logger's Trace method.
            logger.Trace(Category.Entry, level, format);
        }


        /// <summary>
        /// Format a Entry/Exit log message with <see cref="DefaultEntryExitLevel"/> severity.
        /// </summary>
        public static void TraceEntryExit(this IFmaLog logger, [StringSyntax("CompositeFormat")] string format)
        {
            // Category.Entry covers both entry and exit records; no separate exit category is used
            // anywhere in this class.
            logger.Trace(Category.Entry, DefaultEntryExitLevel, format);
        }


        /// <inheritdoc cref="TraceEntryExit(IFmaLog, SeverityLevel, string)"/>
        public static void TraceEntryExit<T0>(this IFmaLog logger, SeverityLevel level, [StringSyntax("CompositeFormat")] string format, T0 arg0)
        {
            logger.Trace(Category.Entry, level, format, arg0);
        }


        /// <inheritdoc cref="TraceEntryExit(IFmaLog, string)"/>
        public static void TraceEntryExit<T0>(this IFmaLog logger, [StringSyntax("CompositeFormat")] string format, T0 arg0)
        {
            logger.Trace(Category.Entry, DefaultEntryExitLevel, format, arg0);
        }


        /// <inheritdoc cref="TraceEntryExit(IFmaLog, SeverityLevel, string)"/>
        public static void TraceEntryExit<T0, T1>(this IFmaLog logger, SeverityLevel level, [StringSyntax("CompositeFormat")] string format, T0 arg0, T1 arg1)
        {
            logger.Trace(Category.Entry, level, format, arg0, arg1);
        }


        /// <inheritdoc cref="TraceEntryExit(IFmaLog, string)"/>
        public static void TraceEntryExit<T0, T1>(this IFmaLog logger, [StringSyntax("CompositeFormat")] string format, T0 arg0, T1 arg1)
        {
            logger.Trace(Category.Entry, DefaultEntryExitLevel, format, arg0, arg1);
        }


        /// <inheritdoc cref="TraceEntryExit(IFmaLog, SeverityLevel, string)"/>
        public static void TraceEntryExit<T0, T1, T2>(this IFmaLog logger, SeverityLevel level, [StringSyntax("CompositeFormat")] string format, T0 arg0, T1 arg1, T2 arg2)
        {
            logger.Trace(Category.Entry, level, format, arg0, arg1, arg2);
        }


        /// <inheritdoc cref="TraceEntryExit(IFmaLog, string)"/>
        public static void TraceEntryExit<T0, T1, T2>(this IFmaLog logger, [StringSyntax("CompositeFormat")] string format, T0 arg0, T1 arg1, T2 arg2)
        {
            logger.Trace(Category.Entry, DefaultEntryExitLevel, format, arg0, arg1, arg2);
        }


        /// <inheritdoc cref="TraceEntryExit(IFmaLog, SeverityLevel, string)"/>
        public static void TraceEntryExit(this IFmaLog logger, SeverityLevel level, [StringSyntax("CompositeFormat")] string format, params object[] args)
        {
            // args is passed through as one array, so a call with a single object[] argument binds
            // here and is not wrapped again.
            logger.Trace(Category.Entry, level, format, args);
        }


        /// <inheritdoc cref="TraceEntryExit(IFmaLog, string)"/>
        public static void TraceEntryExit(this IFmaLog logger, [StringSyntax("CompositeFormat")] string format, params object[] args)
        {
            logger.Trace(Category.Entry, DefaultEntryExitLevel, format, args);
        }
    }
}
