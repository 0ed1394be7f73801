using Obrotro.Fma.Sdk.Utilities.StringInterpolation;
using FmaLog;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace Obrotro.Fma.Sdk.Utilities.Logging
{
    /// <summary>
    /// Extensions for IFmaLog for tracing Info-related (referred to as 'Message'-related in most interfaces) messages to the default FMA logger.
    /// </summary>
    public static class LoggingMsgExtensions
    {
        /// <summary>
        /// Info messages default to Urgent, not Informational. The support info helpers use
        /// Category.Info too but default to Significant and write to CdfAndAOT.
        /// </summary>
        internal const SeverityLevel DefaultMsgLevel = SeverityLevel.Urgent;


        /// <summary>
        /// Check if the 'logger' is configured to trace Info messages with a severity of <see cref="DefaultMsgLevel"/>.
        /// </summary>
        public static bool IsTracingMessage(this IFmaLog logger) => logger != null && logger.IsTracingMessage(DefaultMsgLevel);


        /// <summary>
        /// Check if the 'logger' is configured to trace Info messages with a severity of 'level'.
        /// </summary>
        public static bool IsTracingMessage(this IFmaLog logger, SeverityLevel level) => logger != null && logger.IsTracing(new LogSettings(Category.Info, level));


        /// <summary>
        /// Write an Info message to the logger with the requested severity 'level'.
        /// </summary>
        public static void TraceMsg(this IFmaLog logger, SeverityLevel level, [InterpolatedStringHandlerArgument(nameof(logger), nameof(level))] MsgStringHandler builder)
        {
            // Nothing is formatted or written unless MsgStringHandler set Enabled for this logger
            // and level.
            if (builder.Enabled) logger.TraceUnsafe(new LogSettings(Category.Info, level), builder.logCapture.ToStringBuilder());
        }


        /// <summary>
        /// Write an Info message to the logger with the <see cref="DefaultMsgLevel"/> severity.
        /// </summary>
        public static void TraceMsg(this IFmaLog logger, [InterpolatedStringHandlerArgument(nameof(logger))] MsgStringHandler builder)
        {
            // The handler gets only the logger, so its built-in level has to agree with
            // DefaultMsgLevel for the check and the write to match.
            if (builder.Enabled) logger.TraceUnsafe(new LogSettings(Category.Info, DefaultMsgLevel), builder.logCapture.ToStringBuilder());
        }


        /// <summary>
        /// Format an Info message with the requested severity 'level'.
        /// </summary>
        public static void TraceMsg(this IFmaLog logger, SeverityLevel level, [StringSyntax("CompositeFormat")] string format)
        {
            // Unguarded pass-through; the logger's Trace method decides whether the message is
            // kept.
            logger.Trace(Category.Info, level, format);
        }


        /// <summary>
        /// Format an Info message with the <see cref="DefaultMsgLevel"/> severity.
        /// </summary>
        public static void TraceMsg(this IFmaLog logger, [StringSyntax("CompositeFormat")] string format)
        {
            logger.Trace(Category.Info, DefaultMsgLevel, format);
        }


        /// <inheritdoc cref="TraceMsg(IFmaLog, SeverityLevel, string)"/>
        public static void TraceMsg<T0>(this IFmaLog logger, SeverityLevel level, [StringSyntax("CompositeFormat")] string format, T0 arg0)
        {
            logger.Trace(Category.Info, level, format, arg0);
        }


        /// <inheritdoc cref="TraceMsg(IFmaLog, string)"/>
        public static void TraceMsg<T0>(this IFmaLog logger, [StringSyntax("CompositeFormat")] string format, T0 arg0)
        {
            logger.Trace(Category.Info, DefaultMsgLevel, format, arg0);
        }


        /// <inheritdoc cref="TraceMsg(IFmaLog, SeverityLevel, string)"/>
        public static void TraceMsg<T0, T1>(this IFmaLog logger, SeverityLevel level, [StringSyntax("CompositeFormat")] string format, T0 arg0, T1 arg1)
        {
            logger.Trace(Category.Info, level, format, arg0, arg1);
        }


        /// <inheritdoc cref="TraceMsg(IFmaLog, string)"/>
        public static void TraceMsg<T0, T1>(this IFmaLog logger, [StringSyntax("CompositeFormat")] string format, T0 arg0, T1 arg1)
        {
            logger.Trace(Category.Info, DefaultMsgLevel, format, arg0, arg1);
        }


        /// <inheritdoc cref="TraceMsg(IFmaLog, SeverityLevel, string)"/>
        public static void TraceMsg<T0, T1, T2>(this IFmaLog logger, SeverityLevel level, [StringSyntax("CompositeFormat")] string format, T0 arg0, T1 arg1, T2 arg2)
        {
            logger.Trace(Category.Info, level, format, arg0, arg1, arg2);
        }


        /// <inheritdoc cref="TraceMsg(IFmaLog, string)"/>
        public static void TraceMsg<T0, T1, T2>(this IFmaLog logger, [StringSyntax("CompositeFormat")] string format, T0 arg0, T1 arg1, T2 arg2)
        {
            logger.Trace(Category.Info, DefaultMsgLevel, format, arg0, arg1, arg2);
        }


        /// <inheritdoc cref="TraceMsg(IFmaLog, SeverityLevel, string)"/>
        public static void TraceMsg(this IFmaLog logger, SeverityLevel level, [StringSyntax("CompositeFormat")] string format, params object[] args)
        {
            // args goes on as a single array, and a null array is passed along unchanged.
            logger.Trace(Category.Info, level, format, args);
        }


        /// <inheritdoc cref="TraceMsg(IFmaLog, string)"/>
        public static void TraceMsg(this IFmaLog logger, [StringSyntax("CompositeFormat")] string format, params object[] args)
        {
            logger.Trace(Category.Info, DefaultMsgLevel, format, args);
        }
    }
}
