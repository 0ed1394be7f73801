using System.Collections.Generic;
using System.Linq;

namespace Obrotro.CloudServices.ServiceRuntime.ApiClient
{
    /// <summary>
    /// Headers that came with the request being served and travel on to the services it calls.
    /// </summary>
    public sealed class IncomingHeaders
    {
        /// <summary>Sent as the Obrotro-TransactionId header.</summary>
        public string TransactionId { get; set; }
    }

    /// <summary>
    /// What a client adds to its requests: extra headers, the incoming headers and a bearer token.
    /// </summary>
    public sealed class RequestSettings
    {
        /// <summary>A new, empty instance on every read, so callers may change it freely.</summary>
        public static RequestSettings Empty => new RequestSettings();

        public Optional<IEnumerable<KeyValuePair<string, string>>> Headers { get; set; }

        public IncomingHeaders IncomingHeaders { get; set; }

        public string BearerToken { get; set; }

        internal RequestSettings Copy()
        {
            return new RequestSettings
            {
                Headers = Headers.HasValue && Headers.Value != null ? Headers.Value.ToList() : Headers,
                IncomingHeaders = IncomingHeaders == null ? null : new IncomingHeaders { TransactionId = IncomingHeaders.TransactionId },
                BearerToken = BearerToken,
            };
        }
    }
}
