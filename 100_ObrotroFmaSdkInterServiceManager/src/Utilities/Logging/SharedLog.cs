/*
 * Keeps one IFmaLog for the whole assembly. InitLog replaces it, so the last caller wins. The
 * Trace helpers forward to it and do nothing while no log has been set.
 */
namespace Obrotro.Fma.Sdk.InterServiceManager.Utilities.Logging
{
    using Obrotro.Fma.Sdk.Utilities.Logging;
    using JetBrains.Annotations;

    internal static class SharedLog
    {
        /// <summary>
        /// This is shared by every WcfClientBase. Each client's constructor overwrites it with its
        /// own log.
        /// </summary>
        private static IFmaLog log;

        [CanBeNull]
        public static IFmaLog Log => log;

        public static void InitLog([NotNull] IFmaLog ilog)
        {
            log = ilog;
        }
        
        public static void TraceEntryExit(string traceMessage, [NotNull] params object[] args)
        {
            log?.TraceEntryExit(traceMessage, args);
        }

        public static void TraceErr(string traceMessage, [NotNull] params object[] args)
        {
            log?.TraceErr(traceMessage, args);
        }

        public static void TraceMsg(string traceMessage, [NotNull] params object[] args)
        {
            log?.TraceMsg(traceMessage, args);
        }
    }
}
