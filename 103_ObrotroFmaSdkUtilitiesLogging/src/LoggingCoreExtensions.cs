using System;
using System.Text;
using FmaLog;
using Obrotro.Fma.Sdk.Utilities.Logging.Internals;
using Obrotro.Fma.Sdk.Utilities.Pools;

namespace Obrotro.Fma.Sdk.Utilities.Logging
{
    /// <summary>
    /// The core calls the Trace* extensions end in: check IsTracing, then hand the logger an entry
    /// that is formatted only if a sink writes it. Also the decorators for trace context, virtual
    /// site and transaction id.
    /// </summary>
    public static class LoggingCoreExtensions
    {
        public static void Trace(this IFmaLog logger, Category category, SeverityLevel level, string format)
            => logger.Trace(new LogSettings(category, level), format);

        public static void Trace<T0>(this IFmaLog logger, Category category, SeverityLevel level, string format, T0 arg0)
            => logger.Trace(new LogSettings(category, level), format, arg0);

        public static void Trace<T0, T1>(this IFmaLog logger, Category category, SeverityLevel level, string format, T0 arg0, T1 arg1)
            => logger.Trace(new LogSettings(category, level), format, arg0, arg1);

        public static void Trace<T0, T1, T2>(this IFmaLog logger, Category category, SeverityLevel level, string format, T0 arg0, T1 arg1, T2 arg2)
            => logger.Trace(new LogSettings(category, level), format, arg0, arg1, arg2);

        public static void Trace(this IFmaLog logger, Category category, SeverityLevel level, string format, params object[] args)
            => logger.Trace(new LogSettings(category, level), format, args);

        public static void Trace(this IFmaLog logger, LogSettings logSettings, string format)
        {
            if (logger.IsTracing(logSettings)) logger.Trace(logSettings, new FormatLogInfo(format, null));
        }

        public static void Trace<T0>(this IFmaLog logger, LogSettings logSettings, string format, T0 arg0)
        {
            if (logger.IsTracing(logSettings)) logger.Trace(logSettings, new FormatLogInfo(format, new object[] { arg0 }));
        }

        public static void Trace<T0, T1>(this IFmaLog logger, LogSettings logSettings, string format, T0 arg0, T1 arg1)
        {
            if (logger.IsTracing(logSettings)) logger.Trace(logSettings, new FormatLogInfo(format, new object[] { arg0, arg1 }));
        }

        public static void Trace<T0, T1, T2>(this IFmaLog logger, LogSettings logSettings, string format, T0 arg0, T1 arg1, T2 arg2)
        {
            if (logger.IsTracing(logSettings)) logger.Trace(logSettings, new FormatLogInfo(format, new object[] { arg0, arg1, arg2 }));
        }

        public static void Trace(this IFmaLog logger, LogSettings logSettings, string format, params object[] args)
        {
            if (logger.IsTracing(logSettings)) logger.Trace(logSettings, new FormatLogInfo(format, args));
        }

        /// <summary>
        /// Writes a message MsgStringHandler built, without checking IsTracing again, and gives the
        /// pooled builder back afterwards.
        /// </summary>
        public static void TraceUnsafe(this IFmaLog logger, LogSettings logSettings, StringBuilder message)
        {
            try
            {
                logger.Trace(logSettings, new StringBuilderLogInfo(message));
            }
            finally
            {
                StringBuilderPool.Pool.Return(message);
            }
        }

        /// <summary>
        /// Adds the current activity's transaction id and W3C trace id to every entry.
        /// </summary>
        public static IFmaLog WithTraceContext(this IFmaLog logTo) => new TraceContextLogger(logTo, true);

        /// <summary>
        /// Adds the current activity's transaction id to every entry.
        /// </summary>
        public static IFmaLog WithTransactionId(this IFmaLog logTo) => new TraceContextLogger(logTo, false);

        public static IFmaLog WithVirtualSiteId(this IFmaLog logTo, Guid virtualSiteId) => new PropertyLogger<Guid>(logTo, "VirtualSiteId", virtualSiteId);

        /// <summary>
        /// The logger itself in the cloud; a logger that writes nothing on-premises.
        /// </summary>
        public static IFmaLog CloudOnly(this IFmaLog logTo) => LoggingConfiguration.IsCloudTracing ? logTo : FmaNullLog.Instance;
    }

    /// <summary>
    /// A logger that writes nothing and traces nothing.
    /// </summary>
    public sealed class FmaNullLog : IFmaLog
    {
        public static readonly FmaNullLog Instance = new FmaNullLog();

        private FmaNullLog()
        {
        }

        public IFmaLog LoggerWithoutExtensions => this;

        public void Trace(LogSettings logSettings, IFmaLogInfo logInfo)
        {
        }

        public bool IsTracing(LogSettings logSettings) => false;

        public bool IsLogging(Type type) => type.IsInstanceOfType(this);
    }

    public static class LoggingConfiguration
    {
        /// <summary>
        /// Cloud tracing follows the deployment: on in the cloud, off on-premises.
        /// </summary>
        public static bool IsCloudTracing => FmaEnv.IsCloud;
    }
}
