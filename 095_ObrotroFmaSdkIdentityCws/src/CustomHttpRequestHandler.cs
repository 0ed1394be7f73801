using System;
using System.Threading.Tasks;
using System.Threading;
using Obrotro.CloudServices.Security.CCAuth.Net;

namespace Obrotro.Fma.Sdk.Identity.Cws
{
    /// <summary>
    /// A request handler that adds the configured routing template as a header to each request
    /// before passing it on to the nested handler.
    /// </summary>
    internal sealed class CustomHttpRequestHandler : IRequestHandler, IDisposable
    {
        private bool disposedValue;
        private readonly IRequestHandler _nestedHandler;
        private readonly bool _disposeHandler;
        private readonly string _routeTemplate;

        /// <summary>
        /// Create a new CustomHttpRequestHandler instance
        /// </summary>
        /// <param name="nestedHandler">The handler that should be called after we have had a chance to set the routing template header.</param>
        /// <param name="disposeHandler"><c>true</c> to have <c>CustomHttpRequestHandler</c> dispose the nested request handler when it is disposed. Otherwise <c>false</c>.</param>
        /// <param name="routeTemplate">The routing template sent with each request.</param>
        internal CustomHttpRequestHandler(IRequestHandler nestedHandler, bool disposeHandler, string routeTemplate)
        {
            _nestedHandler = nestedHandler;
            _disposeHandler = disposeHandler;
            _routeTemplate = routeTemplate;
        }

        /// <summary>
        /// Send an HTTP request as an asynchronous operation.
        /// </summary>
        /// <param name="request">The HTTP request message to send.</param>
        /// <param name="cancellationToken">A cancellation token to enable cancelling the request.</param>
        /// <returns>Returns <see cref="T:System.Threading.Tasks.Task`1" />. The task object representing the asynchronous operation.</returns>
        public Task<ResponseMessage> SendAsync(RequestMessage request, CancellationToken cancellationToken)
        {
            // The header is added on every send, before the nested handler runs, so that handler
            // already sees it.
            request.Headers.Add(new System.Collections.Generic.KeyValuePair<string, string>("RoutingTemplate", _routeTemplate));
            
            // The nested task is returned as is, so its faults and cancellation reach the caller
            // unchanged.
            return _nestedHandler.SendAsync(request, cancellationToken);
        }

        private void Dispose(bool disposing)
        {
            // After the first call, repeated Dispose calls do nothing, so an owned nested handler
            // is disposed at most once.
            if (!disposedValue)
            {
                // The nested handler is disposed only when the constructor was asked to own it. In
                // that case it must implement IDisposable, or this cast throws.
                if (disposing && _disposeHandler)
                    ((IDisposable)_nestedHandler).Dispose();
                
                disposedValue = true;
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
