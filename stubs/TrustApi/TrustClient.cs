// Stand-in for the cloud trust service's REST client, written from its callers (037 TrustClientHelper,
// 095 CwsAuthentication, 042 TokenHelper). It talks to whatever trust service the base address names
// (the cloud stand-in on 127.0.0.1 here, stubs/CloudStandIn/Trust) through 015's ServiceClient: both
// exchanges POST {trust}/tokens.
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

        /// <summary>Exchanges a client id and secret for a bearer token.</summary>
        public Task<TokenExchangeResult> ExchangeSecretAsync(string clientId, string clientSecret, CancellationToken cancellationToken = default)
            => ExchangeAsync(new { ClientId = clientId, ClientSecret = clientSecret }, cancellationToken);

        /// <summary>Exchanges the code a sign-in redirect carried (for this client and redirect URI) for a bearer token.</summary>
        public Task<TokenExchangeResult> ExchangeAuthorizationCodeAsync(string code, Uri redirectUri, string clientId, CancellationToken cancellationToken = default)
            => ExchangeAsync(new { Code = code, RedirectUri = redirectUri?.AbsoluteUri, ClientId = clientId }, cancellationToken);

        private async Task<TokenExchangeResult> ExchangeAsync<T>(T request, CancellationToken cancellationToken)
        {
            using (var response = await RawPostJsonAsync(cancellationToken, "tokens", request).ConfigureAwait(false))
            {
                response.EnsureSuccessStatusCode();
                return await ReadContentAsync<TokenExchangeResult>(response, cancellationToken).ConfigureAwait(false);
            }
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
