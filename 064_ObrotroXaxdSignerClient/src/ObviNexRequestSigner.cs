/*
 * Builds the CWSAuth Authorization header for each request, plus an Obrotro-TransactionId header
 * when a transaction id is given. With a service key, the header carries the service name, the
 * instance id and an HMAC-SHA256 signature over the method and absolute URI. With only a bearer
 * token, it carries that token. Nothing changes between calls, so the result is returned as an
 * already finished task.
 */
using System.Security.Cryptography;
using System.Text;
using Obrotro.Xaxd.Authentication.Interfaces;
using Obrotro.Xaxd.Authentication.Profiles;
using Obrotro.Xaxd.Rest.Client.Interfaces;

namespace Obrotro.Xaxd.Signer.Client
{
    /// <summary>
    /// Client request signer for the cloud's CWSAuth scheme. A service key signs "METHOD absolute-uri"
    /// with HMAC-SHA256; a bearer token is sent as "CWSAuth bearer=...".
    /// </summary>
    public sealed class ObviNexRequestSigner : IRequestSigner
    {
        private const string Scheme = "CWSAuth";
        private readonly ObviNexAuthenticationProfile _authProfile;

        public ObviNexRequestSigner(ObviNexAuthenticationProfile authenticationProfile)
        {
            _authProfile = authenticationProfile ?? throw new ArgumentNullException(nameof(authenticationProfile));
            // Either credential is enough; a whitespace-only value passes this check, since only
            // null and empty are rejected.
            if (string.IsNullOrEmpty(_authProfile.ServiceKey) && string.IsNullOrEmpty(_authProfile.BearerToken))
            {
                throw new NotSupportedException("Request signer requires a service key or a bearer token.");
            }
        }

        /// <inheritdoc/>
        public string Name => "ObviNex";

        /// <inheritdoc/>
        public IAuthenticationProfile Profile => _authProfile;

        /// <inheritdoc/>
        public Task<IEnumerable<KeyValuePair<string, string>>> SignAsync(Uri url, string transactionId = null, CancellationToken cancellationToken = default)
            => SignAsync(HttpMethod.Get, url, transactionId, cancellationToken);

        /// <inheritdoc/>
        public Task<IEnumerable<KeyValuePair<string, string>>> SignAsync(HttpMethod method, Uri url, string transactionId = null, CancellationToken cancellationToken = default)
        {
            var headers = new List<KeyValuePair<string, string>> { new KeyValuePair<string, string>("Authorization", Sign(method, url)) };
            // A null or empty id adds no header, so the list then holds only the Authorization
            // entry.
            if (!string.IsNullOrEmpty(transactionId))
            {
                headers.Add(new KeyValuePair<string, string>("Obrotro-TransactionId", transactionId));
            }
            return Task.FromResult<IEnumerable<KeyValuePair<string, string>>>(headers);
        }

        private string Sign(HttpMethod method, Uri url)
        {
            // The service key wins when both are set; the bearer form is used only when there is
            // no key.
            if (string.IsNullOrEmpty(_authProfile.ServiceKey))
            {
                return $"{Scheme} bearer={_authProfile.BearerToken}";
            }
            using var hmac = new HMACSHA256(Encoding.UTF8.GetBytes(_authProfile.ServiceKey));
            // The signed text is the method, one space and the escaped absolute URI including its
            // query, for example "GET " followed by the URI, UTF-8 encoded; the receiver must hash
            // exactly the same form for the signatures to match.
            var signature = Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes(method.Method + " " + url.AbsoluteUri)));
            return $"{Scheme} service={_authProfile.ServiceName}, instance={_authProfile.InstanceId}, signature={signature}";
        }

        /// <inheritdoc/>
        public void Dispose() { }
    }
}
