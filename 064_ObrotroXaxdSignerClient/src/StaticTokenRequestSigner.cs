/*
 * Supplies request signatures for static-token authentication by returning one Authorization
 * header whose value is the profile's token, unchanged. The constructor rejects a missing or blank
 * token up front, so signing does no checks of its own. The HTTP method, URL, transaction id and
 * cancellation token are accepted to fit the interface but never change the result. The URL-only
 * overload forwards with GET. Disposal only sets a flag, since the signer holds no other
 * resources.
 */
using Obrotro.Xaxd.Authentication.Interfaces;
using Obrotro.Xaxd.Authentication.Profiles;
using Obrotro.Xaxd.Rest.Client.Interfaces;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Obrotro.Xaxd.Signer.Client
{
    /// <summary>
    /// Client request signer implementation to support Static Token authentication.
    /// </summary>
    public sealed class StaticTokenRequestSigner : IRequestSigner
    {
        /// <summary>
        /// Kept as the concrete profile type so StaticToken can be read without a cast; Profile
        /// exposes the same object through the interface.
        /// </summary>
        private readonly StaticTokenAuthenticationProfile _authProfile;
        /// <summary>
        /// Volatile so that a disposal made on one thread is visible to reads on other threads.
        /// </summary>
        private volatile bool _disposed;

        /// <summary>
        /// Creates default instance.
        /// </summary>
        /// <param name="authenticationProfile">Authentication profile</param>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="NotSupportedException"></exception>
        public StaticTokenRequestSigner(StaticTokenAuthenticationProfile authenticationProfile)
        {
            _authProfile = authenticationProfile ?? throw new ArgumentNullException(nameof(authenticationProfile));
            // IsNullOrWhiteSpace also rejects tokens such as " ", not just null or empty ones.
            if (string.IsNullOrWhiteSpace(_authProfile.StaticToken))
            {
                throw new NotSupportedException("Request signer requires a static token.");
            }
        }

        /// <inheritdoc/>
        public string Name => "StaticToken";

        /// <inheritdoc/>
        public IAuthenticationProfile Profile => _authProfile;

        /// <inheritdoc/>
        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        /// <inheritdoc/>
        public Task<IEnumerable<KeyValuePair<string, string>>> SignAsync(Uri url, string? transactionId = null, CancellationToken cancellationToken = default)
            => SignAsync(HttpMethod.Get, url, transactionId, cancellationToken);

        /// <inheritdoc/>
        public Task<IEnumerable<KeyValuePair<string, string>>> SignAsync(HttpMethod method, Uri url, string? transactionId = null, CancellationToken cancellationToken = default)
            => Task.FromResult((IEnumerable<KeyValuePair<string, string>>)new List<KeyValuePair<string, string>>(1) { new KeyValuePair<string, string>("Authorization", _authProfile.StaticToken ?? "") });

        private void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                _disposed = true;
            }
        }
    }
}
