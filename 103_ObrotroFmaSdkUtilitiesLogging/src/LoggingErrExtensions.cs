using Obrotro.Fma.Sdk.Utilities.StringInterpolation;
using FmaLog;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace Obrotro.Fma.Sdk.Utilities.Logging
{
    /// <summary>
    /// Extensions for IFmaLog for tracing error-related messages to the default FMA logger.
    /// </summary>
    public static class LoggingErrExtensions
    {
        /// <summary>
        /// Errors default to Urgent, the same as the info and performance defaults. The support
        /// error helpers use Category.Error too but default to Significant.
        /// </summary>
        internal const SeverityLevel DefaultErrLevel = SeverityLevel.Urgent;


        /// <summary>
        /// Check if the 'logger' is configured to trace errors with a severity of <see cref="DefaultErrLevel"/>.
        /// </summary>
        public static bool IsTracingError(this IFmaLog logger) => logger != null && logger.IsTracingError(DefaultErrLevel);


        /// <summary>
        /// Check if the 'logger' is configured to trace Error messages with a severity of 'level'.
        /// </summary>
        public static bool IsTracingError(this IFmaLog logger, SeverityLevel level) => logger != null && logger.IsTracing(new LogSettings(Category.Error, level));


        /// <summary>
        /// Write an error message to the logger with the requested severity 'level'.
        /// </summary>
        public static void TraceErr(this IFmaLog logger, SeverityLevel level, [InterpolatedStringHandlerArgument(nameof(logger), nameof(level))] MsgStringHandler builder)
        {
            // Enabled gates both the StringBuilder conversion and the write. Disabled calls pay
            // only for the handler construction.
            if (builder.Enabled) logger.TraceUnsafe(new LogSettings(Category.Error, level), builder.logCapture.ToStringBuilder());
        }


        /// <summary>
        /// Write an error message to the logger with the <see cref="LoggingErrExtensions.DefaultErrLevel"/> severity.
        /// </summary>
        public static void TraceErr(this IFmaLog logger, [InterpolatedStringHandlerArgument(nameof(logger))] MsgStringHandler builder)
        {
            // This overload relies on MsgStringHandler's default-level decision. That decision
            // needs to agree with DefaultErrLevel, which is used for the record itself.
            if (builder.Enabled) logger.TraceUnsafe(new LogSettings(Category.Error, DefaultErrLevel), builder.logCapture.ToStringBuilder());
        }


        /// <summary>
        /// Format an error message with the requested severity 'level'.
        /// </summary>
        public static void TraceErr(this IFmaLog logger, SeverityLevel level, [StringSyntax("CompositeFormat")] string format)
        {
            // There is no Enabled guard here; filtering by level happens inside the logger's Trace
            // method.
            logger.Trace(Category.Error, level, format);
        }


        /// <summary>
        /// Format an error message with the <see cref="DefaultErrLevel"/> severity.
        /// </summary>
        public static void TraceErr(this IFmaLog logger, [StringSyntax("CompositeFormat")] string format)
        {
            logger.Trace(Category.Error, DefaultErrLevel, format);
        }


        /// <inheritdoc cref="TraceErr(IFmaLog, SeverityLevel, string)"/>
        public static void TraceErr<T0>(this IFmaLog logger, SeverityLevel level, [StringSyntax("CompositeFormat")] string format, T0 arg0)
        {
            logger.Trace(Category.Error, level, format, arg0);
        }


        /// <inheritdoc cref="TraceErr(IFmaLog, string)"/>
        public static void TraceErr<T0>(this IFmaLog logger, [StringSyntax("CompositeFormat")] string format, T0 arg0)
        {
            logger.Trace(Category.Error, DefaultErrLevel, format, arg0);
        }


        /// <inheritdoc cref="TraceErr(IFmaLog, SeverityLevel, string)"/>
        public static void TraceErr<T0, T1>(this IFmaLog logger, SeverityLevel level, [StringSyntax("CompositeFormat")] string format, T0 arg0, T1 arg1)
        {
            logger.Trace(Category.Error, level, format, arg0, arg1);
        }


        /// <inheritdoc cref="TraceErr(IFmaLog, string)"/>
        public static void TraceErr<T0, T1>(this IFmaLog logger, [StringSyntax("CompositeFormat")] string format, T0 arg0, T1 arg1)
        {
            logger.Trace(Category.Error, DefaultErrLevel, format, arg0, arg1);
        }


        /// <inheritdoc cref="TraceErr(IFmaLog, SeverityLevel, string)"/>
        public static void TraceErr<T0, T1, T2>(this IFmaLog logger, SeverityLevel level, [StringSyntax("CompositeFormat")] string format, T0 arg0, T1 arg1, T2 arg2)
        {
            logger.Trace(Category.Error, level, format, arg0, arg1, arg2);
        }


        /// <inheritdoc cref="TraceErr(IFmaLog, string)"/>
        public static void TraceErr<T0, T1, T2>(this IFmaLog logger, [StringSyntax("CompositeFormat")] string format, T0 arg0, T1 arg1, T2 arg2)
        {
            logger.Trace(Category.Error, DefaultErrLevel, format, arg0, arg1, arg2);
        }


        /// <inheritdoc cref="TraceErr(IFmaLog, SeverityLevel, string)"/>
        public static void TraceErr(this IFmaLog logger, SeverityLevel level, [StringSyntax("CompositeFormat")] string format, params object[] args)
        {
            // The array is forwarded as is. A null args value reaches Trace unchanged.
            logger.Trace(Category.Error, level, format, args);
        }


        /// <inheritdoc cref="TraceErr(IFmaLog, string)"/>
        public static void TraceErr(this IFmaLog logger, [StringSyntax("CompositeFormat")] string format, params object[] args)
        {
            logger.Trace(Category.Error, DefaultErrLevel, format, args);
        }
    }
}
