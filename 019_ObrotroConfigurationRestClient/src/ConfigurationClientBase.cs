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
            var pairs = System.Linq.Enumerable.Where(query, q => q.Value != null);
            var queryText = string.Join("&", System.Linq.Enumerable.Select(pairs, q => q.Name + "=" + System.Uri.EscapeDataString(System.Convert.ToString(q.Value, System.Globalization.CultureInfo.InvariantCulture))));
            return SendJsonAsync<T>(method, queryText.Length == 0 ? path : path + "?" + queryText, body,
                new System.Collections.Generic.Dictionary<string, string> { ["X-XD-VirtualSiteIdHeader"] = virtualSiteId, ["Obrotro-TransactionId"] = transactionId },
                cancellationToken);
        }

        /// <summary>Escapes one path segment.</summary>
        protected static string Segment(string value) => System.Uri.EscapeDataString(value ?? throw new System.ArgumentNullException(nameof(value)));
    }
}
