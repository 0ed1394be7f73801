// Stand-in for the cloud trust service's REST client, written from its callers (037 TrustClientHelper,
// 095 CwsAuthentication). It talks to whatever trust service the base address names (the cloud
// stand-in on 127.0.0.1 here) through 015's ServiceClient.
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Obrotro.CloudServices.ServiceRuntime.ApiClient;
using Obrotro.CloudServices.Trust.Api.Models;

namespace Obrotro.CloudServices.Trust.Api
{
    public class TrustClient : ServiceClient
    {
        public TrustClient(Uri serviceUri, HttpMessageHandler handler = null, bool disposeHandler = true)
            : base(serviceUri, handler, disposeHandler)
        {
        }

        public TrustClient(string serviceUri, HttpMessageHandler handler = null, bool disposeHandler = true)
            : base(serviceUri, handler, disposeHandler)
        {
        }

        public TrustClient(Uri serviceUri, RequestSettings settings, HttpMessageHandler handler = null, bool disposeHandler = true)
            : base(serviceUri, settings, handler, disposeHandler)
        {
        }

        /// <summary>Exchanges a client id and secret for a bearer token (POST tokens/clients).</summary>
        public async Task<TokenExchangeResult> ExchangeSecretAsync(string clientId, string clientSecret, CancellationToken cancellationToken = default)
        {
            var request = new ClientSecretRequest { ClientId = clientId, ClientSecret = clientSecret };
            using (var response = await RawPostJsonAsync(cancellationToken, "tokens/clients", request).ConfigureAwait(false))
            {
                response.EnsureSuccessStatusCode();
                return await ReadContentAsync<TokenExchangeResult>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        private sealed class ClientSecretRequest
        {
            public string ClientId { get; set; }
            public string ClientSecret { get; set; }
        }
    }
}

namespace Obrotro.CloudServices.Trust.Api.Models
{
    /// <summary>A bearer token the trust service issued.</summary>
    public class TokenExchangeResult
    {
        public string Token { get; set; }
        public DateTime ExpiresAt { get; set; }
    }
}
