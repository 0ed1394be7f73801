using System.Diagnostics;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Text;
using CoreWCF;

namespace Obrotro.Xaxd.Utils.Windows
{
    internal static class VirtualSidExtensions
    {
        /// <summary>
        /// The virtual account SID of a name, as Windows forms service SIDs: "S-1-5-80-" and the
        /// SHA-1 of the name's UTF-16LE text read as five 32-bit sub-authorities. Callers pass the
        /// name upper-cased.
        /// </summary>
        internal static SecurityIdentifier ToVirtualSid(this string name)
        {
            byte[] hash = SHA1.HashData(Encoding.Unicode.GetBytes(name));
            var sid = new StringBuilder("S-1-5-80");
            for (int i = 0; i < 5; i++)
            {
                sid.Append('-').Append(System.BitConverter.ToUInt32(hash, i * 4));
            }

            return new SecurityIdentifier(sid.ToString());
        }
    }
}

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
