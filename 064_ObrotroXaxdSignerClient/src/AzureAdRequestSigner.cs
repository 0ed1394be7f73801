/*
 * Signs each request with an Azure AD app token from the client-credentials grant, cached per
 * instance. SignAsync holds a one-slot semaphore while it checks the cached token. When the token
 * is missing or past its cut-off, it posts the profile's credentials to the token endpoint under
 * Authority and stores the new token and expiry. Every caller then gets the same Authorization
 * header. Dispose releases the HTTP client and the semaphore, after which signing can no longer
 * run.
 */
using Newtonsoft.Json.Linq;
using Obrotro.Xaxd.Authentication.Interfaces;
using Obrotro.Xaxd.Authentication.Profiles;
using Obrotro.Xaxd.Rest.Client.Interfaces;

namespace Obrotro.Xaxd.Signer.Client
{
    /// <summary>
    /// Client request signer implementation to support Azure AD app authentication: gets an app
    /// token for the profile's client id/secret (client credentials for ResourceId), keeps it until
    /// shortly before it expires and sends it as a bearer token.
    /// </summary>
    public sealed class AzureAdRequestSigner : IRequestSigner
    {
        /// <summary>Gets or sets the authority the token endpoint "{DirectoryId}/oauth2/token" is under.</summary>
        public static Uri Authority { get; set; } = new Uri("https://login.microsoftonline.com/");

        private readonly AzureAdAuthenticationProfile _authProfile;
        private readonly HttpClient _httpClient = new HttpClient();
        /// <summary>
        /// Single slot, so only one caller at a time checks or refreshes the token; the others wait
        /// and then reuse what the first one stored.
        /// </summary>
        private readonly SemaphoreSlim _lock = new SemaphoreSlim(1, 1);
        private string _token;
        private DateTimeOffset _expiresOn;

        public AzureAdRequestSigner(AzureAdAuthenticationProfile authenticationProfile)
        {
            _authProfile = authenticationProfile ?? throw new ArgumentNullException(nameof(authenticationProfile));
        }

        /// <inheritdoc/>
        public string Name => "AzureAD";

        /// <inheritdoc/>
        public IAuthenticationProfile Profile => _authProfile;

        /// <inheritdoc/>
        public Task<IEnumerable<KeyValuePair<string, string>>> SignAsync(Uri url, string transactionId = null, CancellationToken cancellationToken = default)
            => SignAsync(HttpMethod.Get, url, transactionId, cancellationToken);

        /// <inheritdoc/>
        public async Task<IEnumerable<KeyValuePair<string, string>>> SignAsync(HttpMethod method, Uri url, string transactionId = null, CancellationToken cancellationToken = default)
        {
            // Awaited outside the try: if cancellation throws here the slot was never taken, so
            // the finally must not release it.
            await _lock.WaitAsync(cancellationToken).ConfigureAwait(false);
            try
            {
                // A response without access_token leaves _token null, so the next call fetches
                // again.
                if (_token == null || DateTimeOffset.UtcNow >= _expiresOn)
                {
                    var form = new FormUrlEncodedContent(new Dictionary<string, string>
                    {
                        ["grant_type"] = "client_credentials",
                        ["client_id"] = _authProfile.ClientId,
                        ["client_secret"] = _authProfile.ClientSecret,
                        ["resource"] = _authProfile.ResourceId
                    });
                    using var response = await _httpClient.PostAsync(new Uri(Authority, $"{_authProfile.DirectoryId}/oauth2/token"), form, cancellationToken).ConfigureAwait(false);
                    response.EnsureSuccessStatusCode();
                    var body = JObject.Parse(await response.Content.ReadAsStringAsync(cancellationToken).ConfigureAwait(false));
                    _token = (string)body["access_token"];
                    // Cuts 60 seconds off the lifetime, so expires_in 3600 keeps the token for
                    // 3540 seconds; a response without expires_in sets a cut-off 60 seconds in the
                    // past, so the next call refreshes.
                    _expiresOn = DateTimeOffset.UtcNow.AddSeconds(((double?)body["expires_in"] ?? 0) - 60);
                }
                return new[] { new KeyValuePair<string, string>("Authorization", "Bearer " + _token) };
            }
            finally
            {
                _lock.Release();
            }
        }

        /// <inheritdoc/>
        public void Dispose()
        {
            _httpClient.Dispose();
            _lock.Dispose();
        }
    }
}
