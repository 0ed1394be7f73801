using Obrotro.Fma.Sdk.Utilities.StringInterpolation;
using FmaLog;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace Obrotro.Fma.Sdk.Utilities.Logging
{
    /// <summary>
    /// Extensions for IFmaLog for tracing support fatal-related (also called failure-related) messages to the default FMA logger.
    /// </summary>
    public static class LoggingSupportFatalMsgExtensions
    {
        /// <summary>
        /// Support fatal messages map to Category.Failure at Significant, sent to CdfAndAOT.
        /// </summary>
        internal const SeverityLevel DefaultMsgLevel = SeverityLevel.Significant;


        /// <summary>
        /// Check if the 'logger' is configured to trace Support Fatal messages with a severity of <see cref="DefaultMsgLevel"/>.
        /// </summary>
        public static bool IsTracingSupportFatal(this IFmaLog logger) => logger.IsTracingSupportFatal(DefaultMsgLevel);


        /// <summary>
        /// Check if the 'logger' is configured to trace Support Fatal messages with a severity of 'level'.
        /// </summary>
        public static bool IsTracingSupportFatal(this IFmaLog logger, SeverityLevel level) => logger != null && logger.IsTracing(new LogSettings(Category.Failure, level, LogDestinations.CdfAndAOT));


        /// <summary>
        /// Write a Support Fatal message to the logger.
        /// </summary>
        public static void TraceSupportFatal(this IFmaLog logger, [InterpolatedStringHandlerArgument(nameof(logger))] MsgStringHandler builder)
        {
            // The record is written only if the handler enabled it, always at DefaultMsgLevel with
            // CdfAndAOT as the destination.
            if (builder.Enabled) logger.TraceUnsafe(new LogSettings(Category.Failure, DefaultMsgLevel, LogDestinations.CdfAndAOT), builder.logCapture.ToStringBuilder());
        }


        /// <summary>
        /// Write a Support Fatal message to the logger.
        /// </summary>
        public static void TraceSupportFatal(this IFmaLog logger, [StringSyntax("CompositeFormat")] string format)
        {
            // This uses a full LogSettings so that the second destination is included; there is no
            // level parameter.
            logger.Trace(new LogSettings(Category.Failure, DefaultMsgLevel, LogDestinations.CdfAndAOT), format);
        }


        /// <inheritdoc cref="TraceSupportFatal(IFmaLog, string)"/>
        public static void TraceSupportFatal<T0>(this IFmaLog logger, [StringSyntax("CompositeFormat")] string format, T0 arg0)
        {
            logger.Trace(new LogSettings(Category.Failure, DefaultMsgLevel, LogDestinations.CdfAndAOT), format, arg0);
        }


        /// <inheritdoc cref="TraceSupportFatal(IFmaLog, string)"/>
        public static void TraceSupportFatal<T0, T1>(this IFmaLog logger, [StringSyntax("CompositeFormat")] string format, T0 arg0, T1 arg1)
        {
            logger.Trace(new LogSettings(Category.Failure, DefaultMsgLevel, LogDestinations.CdfAndAOT), format, arg0, arg1);
        }


        /// <inheritdoc cref="TraceSupportFatal(IFmaLog, string)"/>
        public static void TraceSupportFatal<T0, T1, T2>(this IFmaLog logger, [StringSyntax("CompositeFormat")] string format, T0 arg0, T1 arg1, T2 arg2)
        {
            logger.Trace(new LogSettings(Category.Failure, DefaultMsgLevel, LogDestinations.CdfAndAOT), format, arg0, arg1, arg2);
        }


        /// <inheritdoc cref="TraceSupportFatal(IFmaLog, string)"/>
        public static void TraceSupportFatal(this IFmaLog logger, [StringSyntax("CompositeFormat")] string format, params object[] args)
        {
            // args is passed through as one array.
            logger.Trace(new LogSettings(Category.Failure, DefaultMsgLevel, LogDestinations.CdfAndAOT), format, args);
        }
    }
}
