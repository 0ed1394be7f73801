using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Obrotro.Xaxd.Authentication.Interfaces;

namespace Obrotro.Xaxd.Rest.Client.Interfaces
{
    /// <summary>
    /// Interface for signing request.
    /// </summary>
    public interface IRequestSigner : IDisposable
    {
        /// <summary>
        /// Gets the friendly name for the signer
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets the authentication profile.
        /// </summary>
        IAuthenticationProfile Profile { get;  }

        /// <summary>
        /// Returns an appropriate headers to be added
        /// to the http request based on authentication profile.
        /// </summary>
        /// <param name="url">url of the request. This is required for some authentication profile</param>
        /// <param name="transactionId">Optional transactionId. The value will inserted into the correlation id header.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>Returns list of key value pairs of header to be added to http request.</returns>
        Task<IEnumerable<KeyValuePair<string, string>>> SignAsync(Uri url, string transactionId = null, CancellationToken cancellationToken = default);

        /// <summary>
        /// Returns an appropriate headers to be added
        /// to the http request based on authentication profile.
        /// </summary>
        /// <param name="method">The http method.</param>
        /// <param name="url">url of the request. This is required for some authentication profile</param>
        /// <param name="transactionId">Optional transactionId. The value will inserted into the correlation id header.</param>
        /// <param name="cancellationToken">The cancellation token</param>
        /// <returns>Returns list of key value pairs of header to be added to http request.</returns>
        Task<IEnumerable<KeyValuePair<string, string>>> SignAsync(HttpMethod method, Uri url, string transactionId = null, CancellationToken cancellationToken = default);
    }
}
