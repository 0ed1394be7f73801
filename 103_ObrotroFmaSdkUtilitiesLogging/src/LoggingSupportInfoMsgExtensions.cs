using Obrotro.Fma.Sdk.Utilities.StringInterpolation;
using FmaLog;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace Obrotro.Fma.Sdk.Utilities.Logging
{
    /// <summary>
    /// Extensions for IFmaLog for tracing support Info messages to the default FMA logger.
    /// </summary>
    public static class LoggingSupportInfoMsgExtensions
    {
        /// <summary>
        /// Support info uses Category.Info at Significant, sent to CdfAndAOT. Plain info messages
        /// default to Urgent with the default destination.
        /// </summary>
        internal const SeverityLevel DefaultMsgLevel = SeverityLevel.Significant;


        /// <summary>
        /// Check if the 'logger' is configured to trace a support Info with a severity of <see cref="DefaultMsgLevel"/>.
        /// </summary>
        public static bool IsTracingSupportInfo(this IFmaLog logger) => logger != null && logger.IsTracingSupportInfo(DefaultMsgLevel);


        /// <summary>
        /// Check if the 'logger' is configured to trace a support Info with a severity of 'level'.
        /// </summary>
        public static bool IsTracingSupportInfo(this IFmaLog logger, SeverityLevel level) => logger != null && logger.IsTracing(new LogSettings(Category.Info, level, LogDestinations.CdfAndAOT));


        /// <summary>
        /// Write a support info message to the logger.
        /// </summary>
        public static void TraceSupportInfo(this IFmaLog logger, [InterpolatedStringHandlerArgument(nameof(logger))] MsgStringHandler builder)
        {
            // Formatting and writing happen only when Enabled is set, and the level is fixed at
            // DefaultMsgLevel.
            if (builder.Enabled) logger.TraceUnsafe(new LogSettings(Category.Info, DefaultMsgLevel, LogDestinations.CdfAndAOT), builder.logCapture.ToStringBuilder());
        }


        /// <summary>
        /// Write a support info message to the logger.
        /// </summary>
        public static void TraceSupportInfo(this IFmaLog logger, [StringSyntax("CompositeFormat")] string format)
        {
            // There is no Enabled guard; the settings-based Trace overload applies its own
            // filtering.
            logger.Trace(new LogSettings(Category.Info, DefaultMsgLevel, LogDestinations.CdfAndAOT), format);
        }


        /// <inheritdoc cref="TraceSupportInfo(IFmaLog, string)"/>
        public static void TraceSupportInfo<T0>(this IFmaLog logger, [StringSyntax("CompositeFormat")] string format, T0 arg0)
        {
            logger.Trace(new LogSettings(Category.Info, DefaultMsgLevel, LogDestinations.CdfAndAOT), format, arg0);
        }


        /// <inheritdoc cref="TraceSupportInfo(IFmaLog, string)"/>
        public static void TraceSupportInfo<T0, T1>(this IFmaLog logger, [StringSyntax("CompositeFormat")] string format, T0 arg0, T1 arg1)
        {
            logger.Trace(new LogSettings(Category.Info, DefaultMsgLevel, LogDestinations.CdfAndAOT), format, arg0, arg1);
        }


        /// <inheritdoc cref="TraceSupportInfo(IFmaLog, string)"/>
        public static void TraceSupportInfo<T0, T1, T2>(this IFmaLog logger, [StringSyntax("CompositeFormat")] string format, T0 arg0, T1 arg1, T2 arg2)
        {
            logger.Trace(new LogSettings(Category.Info, DefaultMsgLevel, LogDestinations.CdfAndAOT), format, arg0, arg1, arg2);
        }


        /// <inheritdoc cref="TraceSupportInfo(IFmaLog, string)"/>
        public static void TraceSupportInfo(this IFmaLog logger, [StringSyntax("CompositeFormat")] string format, params object[] args)
        {
            // The array is forwarded unchanged.
            logger.Trace(new LogSettings(Category.Info, DefaultMsgLevel, LogDestinations.CdfAndAOT), format, args);
        }
    }
}
