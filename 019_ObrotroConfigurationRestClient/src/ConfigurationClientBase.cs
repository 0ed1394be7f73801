using System.Net.Http;
using Obrotro.Xaxd.Rest.Client.Core;
using Obrotro.Xaxd.Rest.Client.Interfaces;

namespace Obrotro.Configuration.Rest.Client
{
    /// <summary>
    /// Common base for the typed clients. It adds no behaviour, and both constructors forward
    /// straight to ClientBase.
    /// </summary>
    public abstract class ConfigurationClientBase : ClientBase
    {
        /// <summary>
        /// Use this overload to have HttpClient instances supplied by IHttpClientFactory rather
        /// than created by ClientBase.
        /// </summary>
        protected ConfigurationClientBase(ClientConfiguration configuration, IHttpClientFactory httpClientFactory) : base(configuration,
            httpClientFactory)
        {
        }

        protected ConfigurationClientBase(ClientConfiguration configuration) : base(configuration)
        {
        }

        /// <summary>
        /// Sends one call relative to the API base with the virtual site and transaction headers;
        /// query values that are null are left out.
        /// </summary>
        protected System.Threading.Tasks.Task<T> CallAsync<T>(HttpMethod method, string path, object body, string virtualSiteId, string transactionId,
            System.Threading.CancellationToken cancellationToken, params (string Name, object Value)[] query)
        {
            return SendJsonAsync<T>(method, WithQuery(path, query), body, Headers(virtualSiteId, transactionId), cancellationToken);
        }

        /// <summary>
        /// Sends one call whose body or answer is a file rather than JSON, with the headers and query
        /// CallAsync sends; the caller disposes the answer.
        /// </summary>
        protected System.Threading.Tasks.Task<HttpResponseMessage> CallRawAsync(HttpMethod method, string path, HttpContent content, string virtualSiteId, string transactionId,
            System.Threading.CancellationToken cancellationToken, params (string Name, object Value)[] query)
        {
            return SendRawAsync(method, WithQuery(path, query), content, Headers(virtualSiteId, transactionId), cancellationToken);
        }

        private static string WithQuery(string path, (string Name, object Value)[] query)
        {
            var pairs = System.Linq.Enumerable.Where(query, q => q.Value != null);
            var queryText = string.Join("&", System.Linq.Enumerable.Select(pairs, q => q.Name + "=" + System.Uri.EscapeDataString(System.Convert.ToString(q.Value, System.Globalization.CultureInfo.InvariantCulture))));
            return queryText.Length == 0 ? path : path + "?" + queryText;
        }

        private static System.Collections.Generic.Dictionary<string, string> Headers(string virtualSiteId, string transactionId) =>
            new System.Collections.Generic.Dictionary<string, string> { ["X-XD-VirtualSiteIdHeader"] = virtualSiteId, ["Obrotro-TransactionId"] = transactionId };

        /// <summary>Escapes one path segment.</summary>
        protected static string Segment(string value) => System.Uri.EscapeDataString(value ?? throw new System.ArgumentNullException(nameof(value)));
    }
}
