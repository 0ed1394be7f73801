/*
 * Adds a fixed bearer token from the profile as the Authorization header of every request; the
 * method, URL and transaction id play no part, and there is nothing to dispose.
 */
using Obrotro.Xaxd.Authentication.Interfaces;
using Obrotro.Xaxd.Authentication.Profiles;
using Obrotro.Xaxd.Rest.Client.Interfaces;

namespace Obrotro.Xaxd.Signer.Client
{
    /// <summary>
    /// Client request signer implementation to support bearer token authentication.
    /// </summary>
    public sealed class BearerTokenRequestSigner : IRequestSigner
    {
        /// <summary>
        /// The token is read from this profile at each call rather than copied at construction.
        /// </summary>
        private readonly BearerTokenAuthenticationProfile _authProfile;

        public BearerTokenRequestSigner(BearerTokenAuthenticationProfile authenticationProfile)
        {
            _authProfile = authenticationProfile ?? throw new ArgumentNullException(nameof(authenticationProfile));
            // Null, empty or whitespace-only tokens are refused here with NotSupportedException,
            // so SignAsync never builds a header from them; a null profile fails earlier with
            // ArgumentNullException.
            if (string.IsNullOrWhiteSpace(_authProfile.BearerToken))
            {
                throw new NotSupportedException("Request signer requires a bearer token.");
            }
        }

        /// <inheritdoc/>
        public string Name => "Bearer";

        /// <inheritdoc/>
        public IAuthenticationProfile Profile => _authProfile;

        /// <inheritdoc/>
        public Task<IEnumerable<KeyValuePair<string, string>>> SignAsync(Uri url, string transactionId = null, CancellationToken cancellationToken = default)
            => SignAsync(HttpMethod.Get, url, transactionId, cancellationToken);

        /// <inheritdoc/>
        public Task<IEnumerable<KeyValuePair<string, string>>> SignAsync(HttpMethod method, Uri url, string transactionId = null, CancellationToken cancellationToken = default)
            => Task.FromResult<IEnumerable<KeyValuePair<string, string>>>(new[] { new KeyValuePair<string, string>("Authorization", "Bearer " + _authProfile.BearerToken) });

        /// <inheritdoc/>
        public void Dispose() { }
    }
}
