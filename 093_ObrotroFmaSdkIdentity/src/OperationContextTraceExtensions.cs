using System.Diagnostics;
using CoreWCF;

namespace Obrotro.Xaxd.DistributedTracing.Instrumentation.Wcf
{
    internal static class OperationContextTraceExtensions
    {
        /// <summary>
        /// Continues the caller's trace: when the request carries the W3C "traceparent" (and
        /// "tracestate") SOAP headers that the client inspector sends, an activity named after the
        /// action is started as their child for the rest of the call.
        /// </summary>
        internal static void AttachTraceContext(this OperationContext operationContext)
        {
            var headers = operationContext?.IncomingMessageHeaders;
            int index = headers?.FindHeader("traceparent", TraceContextMessageInspector.HeaderNamespace) ?? -1;
            if (index < 0)
            {
                return;
            }

            var activity = new Activity(headers.Action ?? "WcfOperation");
            activity.SetParentId(headers.GetHeader<string>(index));
            int stateIndex = headers.FindHeader("tracestate", TraceContextMessageInspector.HeaderNamespace);
            if (stateIndex >= 0)
            {
                activity.TraceStateString = headers.GetHeader<string>(stateIndex);
            }

            activity.Start();
        }
    }
}
