/*
 * Implements IRequestSigner for requests that carry no authentication: both SignAsync overloads
 * return an already completed task holding an empty header set, Profile is null, and Dispose does
 * nothing.
 */
using Obrotro.Xaxd.Authentication.Interfaces;
using Obrotro.Xaxd.Rest.Client.Interfaces;
using System.Collections.Immutable;

namespace Obrotro.Xaxd.Signer.Client
{
    /// <summary>
    /// A request signer that never adds an authentication header.
    /// </summary>
    public sealed class NullRequestSigner : IRequestSigner
    {
        /// <summary>
        /// One empty immutable dictionary is shared by every call, so each SignAsync returns the
        /// same empty header set without allocating, and no caller can add headers to it.
        /// </summary>
        private static readonly ImmutableDictionary<string, string> NoHeaders = ImmutableDictionary<string, string>.Empty;
        
        /// <inheritdoc/>
        public string Name => "Null";

        /// <inheritdoc/>
        public IAuthenticationProfile Profile => null;

        /// <inheritdoc/>
        public Task<IEnumerable<KeyValuePair<string, string>>> SignAsync(HttpMethod method, Uri url, string transactionId = null, CancellationToken cancellationToken = default) => Task.FromResult<IEnumerable<KeyValuePair<string, string>>>(NoHeaders);

        /// <inheritdoc/>
        public Task<IEnumerable<KeyValuePair<string, string>>> SignAsync(Uri url, string transactionId = null, CancellationToken cancellationToken = default) => Task.FromResult<IEnumerable<KeyValuePair<string, string>>>(NoHeaders);

        /// <inheritdoc/>
        public void Dispose() { }
    }
}
