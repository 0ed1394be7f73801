using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;

namespace Obrotro.Xaxd.Authentication.Core
{
    /// <summary>
    ///     The AuthenticationFailureResult class is an IHttpActionResult that returns an HTTP status code along with a
    ///     reason phrase for an authentication failure.
    /// </summary>
    /// <see cref="AuthenticationError"/>
    public sealed class AuthenticationFailureResult : IHttpActionResult
    {
        /// <summary>
        ///     The reason phrase ("i'm a teapot...").
        /// </summary>
        private readonly string _reasonPhrase;

        /// <summary>
        ///     The Http request message used to respond to the caller.
        /// </summary>
        private readonly HttpRequestMessage _request;
        /// <summary>
        ///     The status code to return to the caller.
        /// </summary>
        private readonly HttpStatusCode _statusCode;

        /// <summary>
        ///     Initializes a new instance of the <see cref="AuthenticationFailureResult" /> class.
        /// </summary>
        /// <param name="reasonPhrase">The reason phrase.</param>
        /// <param name="request">The Http request message that is being responded to.</param>
        /// <remarks>
        ///     The instance will set the HTTP status code to 401, Unauthorized.
        /// </remarks>
        public AuthenticationFailureResult(string reasonPhrase, HttpRequestMessage request)
            : this(HttpStatusCode.Unauthorized, reasonPhrase, request)
        {
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="AuthenticationFailureResult" /> class.
        /// </summary>
        /// <param name="statusCode">The HTTP status code to return to the caller.</param>
        /// <param name="reasonPhrase">The reason phrase.</param>
        /// <param name="request">The Http request message that is being responded to.</param>
        public AuthenticationFailureResult(HttpStatusCode statusCode, string reasonPhrase, HttpRequestMessage request)
        {
            // The status code is taken as given and not checked, so a caller may pass a non-error
            // code; the two-argument constructor always supplies 401 Unauthorized.
            _statusCode = statusCode;
            // The reason phrase is stored as passed and is applied to the response only when
            // ExecuteAsync runs.
            _reasonPhrase = reasonPhrase;
            _request = request;
        }

        /// <summary>
        /// Creates an <see cref="T:System.Net.Http.HttpResponseMessage" /> asynchronously.
        /// </summary>
        /// <param name="cancellationToken">The token to monitor for cancellation requests.</param>
        /// <returns>
        /// A task that, when completed, contains the <see cref="T:System.Net.Http.HttpResponseMessage" />.
        /// </returns>
        public Task<HttpResponseMessage> ExecuteAsync(CancellationToken cancellationToken)
        {
            // The response is built synchronously and wrapped in a completed task, so the
            // cancellation token is never observed. No content body is set; the caller sees only
            // the status code and the reason phrase. Setting RequestMessage ties the response to
            // the request being answered.
            return Task.FromResult(new HttpResponseMessage
            {
                RequestMessage = _request,
                ReasonPhrase = _reasonPhrase,
                StatusCode = _statusCode
            });
        }
    }
}
