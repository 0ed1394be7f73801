/*
 * Adapts an IFmaLog to the data store client's ILogInstance, forwarding each trace call with its
 * message and arguments unchanged. A static instance wraps the process-wide logger for callers
 * without a virtual site.
 */
namespace Obrotro.Fma.Sdk.ServiceCommon.DataStore
{
    using System;

    using Obrotro.Fma.Sdk.Utilities;
    using Obrotro.Fma.Sdk.Utilities.Logging;
    using Obrotro.RalveVan.Cloud.DataStore.Client;

    public class DataStoreLogger : ILogInstance
    {
        public void TraceEntryExit(string traceMessage, params object[] args)
        {
            this._logger.TraceEntryExit(traceMessage, args);
        }

        public void TraceMsg(string traceMessage, params object[] args)
        {
            this._logger.TraceMsg(traceMessage, args);
        }

        public void TraceErr(string traceMessage, params object[] args)
        {
            this._logger.TraceErr(traceMessage, args);
        }

        public void TracePerformance(string traceMessage, params object[] args)
        {
            this._logger.TracePerformance(traceMessage, args);
        }

        public DataStoreLogger(IFmaLog logger)
        {
            // A null logger fails at construction rather than on the first trace.
            this._logger = logger ?? throw new ArgumentNullException(nameof(logger));
        }

        private readonly IFmaLog _logger;

        /// <summary>
        /// Created on first use of the class and not tagged with any virtual site id.
        /// </summary>
        public static readonly ILogInstance GlobalFmaLogInstance = new DataStoreLogger(StaticLogHelper<StaticFmaLogBuilder>.Logger);
    }
}
