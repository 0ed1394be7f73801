using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Obrotro.Xaxd.Rest.Client.Interfaces;

namespace Obrotro.Xaxd.Rest.Client.Core
{
    /// <summary>
    /// The base of the cloud REST clients. A client gets its HttpClient from the factory when DI
    /// made it, else builds one whose pipeline signs each request.
    /// </summary>
    public abstract class ClientBase : IClientBase
    {
        private readonly IHttpClientFactory _httpClientFactory;
        private HttpClient _httpClient;

        protected ClientBase(ClientConfiguration configuration, IHttpClientFactory httpClientFactory)
        {
            Configuration = configuration ?? throw new ArgumentNullException(nameof(configuration));
            _httpClientFactory = httpClientFactory;
        }

        protected ClientBase(ClientConfiguration configuration) : this(configuration, null)
        {
        }

        /// <inheritdoc/>
        public ClientConfiguration Configuration { get; set; }

        /// <inheritdoc/>
        public void SetConnectionLease(int connectionLeastTimeoutSeconds) => Configuration.ConnectionLeaseTimeoutSeconds = connectionLeastTimeoutSeconds;

        /// <inheritdoc/>
        public Task<HttpClient> CreateHttpClientAsync(CancellationToken token)
        {
            if (_httpClientFactory != null)
            {
                return Task.FromResult(_httpClientFactory.CreateClient(GetType().Name).ConfigureClient(Configuration));
            }
            _httpClient ??= new HttpClient(new HttpClientHandler().ConfigurePipeline(Configuration), true).ConfigureClient(Configuration);
            return Task.FromResult(_httpClient);
        }

        /// <summary>The exception a failed call throws; clients with their own exception type override it.</summary>
        protected virtual Exception CreateException(string message, int statusCode, string response)
            => new HttpRequestException($"{message} Status: {statusCode}. Response: {response}", null, (System.Net.HttpStatusCode)statusCode);

        /// <summary>
        /// Sends a request (JSON body when given, extra headers when given) relative to the base
        /// address and reads the JSON reply; a non-success status throws CreateException's exception
        /// carrying the status code and the reply text.
        /// </summary>
        protected async Task<TReply> SendJsonAsync<TReply>(HttpMethod method, string relativeUrl, object body, IDictionary<string, string> headers, CancellationToken cancellationToken)
        {
            var content = body == null ? null : new StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
            using var response = await SendRawAsync(method, relativeUrl, content, headers, cancellationToken).ConfigureAwait(false);
            var replyText = response.Content == null ? null : await response.Content.ReadAsStringAsync(cancellationToken).ConfigureAwait(false);
            return string.IsNullOrEmpty(replyText) ? default : Newtonsoft.Json.JsonConvert.DeserializeObject<TReply>(replyText);
        }

        /// <summary>
        /// Sends a request with the given content and headers relative to the base address and
        /// returns the reply, which the caller disposes; a non-success status throws CreateException's
        /// exception carrying the status code and the reply text.
        /// </summary>
        protected async Task<HttpResponseMessage> SendRawAsync(HttpMethod method, string relativeUrl, HttpContent content, IDictionary<string, string> headers, CancellationToken cancellationToken)
        {
            var client = await CreateHttpClientAsync(cancellationToken).ConfigureAwait(false);
            using var request = new HttpRequestMessage(method, new Uri(Configuration.BaseAddress, relativeUrl)) { Content = content };
            foreach (var header in headers ?? new Dictionary<string, string>())
            {
                if (!string.IsNullOrEmpty(header.Value))
                {
                    request.Headers.TryAddWithoutValidation(header.Key, header.Value);
                }
            }
            var response = await client.SendAsync(request, cancellationToken).ConfigureAwait(false);
            if (!response.IsSuccessStatusCode)
            {
                using (response)
                {
                    var replyText = response.Content == null ? null : await response.Content.ReadAsStringAsync(cancellationToken).ConfigureAwait(false);
                    throw CreateException($"{method} {relativeUrl} failed.", (int)response.StatusCode, replyText);
                }
            }
            return response;
        }
    }
}
