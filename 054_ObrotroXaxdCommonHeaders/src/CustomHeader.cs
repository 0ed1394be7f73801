/*
 * Defines the literal text of the custom HTTP header names; Constants re-exposes most of them as
 * aliases, and HeaderExtensionMethods reads the correlation, transaction and virtual-site headers
 * by these names.
 */
namespace Obrotro.Xaxd.Common.Headers
{
    public static class CustomHeader
    {
        public const string TransactionIdHeader = "Obrotro-TransactionId";
        /// <summary>
        /// Constants repeats this value and ApiVersionHeader as literals instead of aliasing them,
        /// so both copies must be changed together.
        /// </summary>
        public const string ProcessingNodeHeader = "X-XD-ProcessingNode";
        public const string CorrelationIdHeader = "X-XD-CorrelationId";
        public const string CwcTransactionId = "X-Cwc-TransactionId";
        public const string CustomerIdHeader = "X-XD-CustomerId";
        public const string VirtualSiteIdHeader = "X-Obrotro-VirtualSiteId";
        public const string ControlPlaneIdHeader = "X-XD-ControlPlaneId";
        public const string ApiVersionHeader = "X-Api-Version";
        public const string ObviNexIdentityProcessingTimeHeader = "X-Cwc-Identity-Processing-Time";

        /// <summary>
        /// Start time stamp for request processing.
        /// </summary>
        public const string RequestProcessingStartTimeStamp = "X-XD-Request-Processing-Start-TimeStamp";

        /// <summary>
        /// Ending time stamp for request processing.
        /// </summary>
        public const string RequestProcessingEndTimeStamp = "X-XD-Request-Processing-Stop-TimeStamp";

        public const string ZipkinTraceId = "X-B3-TraceId";
        public const string ZipkinSpanId = "X-B3-SpanId";
    }
}
