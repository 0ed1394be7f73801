/*
 * Declares a writer that takes a TC and a message at four severities. The caller passes in the
 * time, thread id and processor number rather than having them read from the current call.
 */
using System;

namespace Obrotro.Diagnostics.Tracing
{
    public interface ITraceWriter : ITraceProviderInfo
    {
        void TraceVerbose(TC traceContext, string message, DateTime time, int threadId, int processorNumber);

        void TraceInformation(TC traceContext, string message, DateTime time, int threadId, int processorNumber);

        void TraceWarning(TC traceContext, string message, DateTime time, int threadId, int processorNumber);

        void TraceError(TC traceContext, string message, DateTime time, int threadId, int processorNumber);
    }
}
