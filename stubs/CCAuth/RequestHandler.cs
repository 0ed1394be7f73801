// Stand-in for the cloud sign-in client's pluggable HTTP sender (namespace ...CCAuth.Net), written
// from its callers (096 IIdentityAuthenticationProvider, 095 CustomHttpRequestHandler, 041, 071,
// 042 CCAuthHandleWrapper). CCAuthHandle sends every request it makes through an IRequestHandler.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Obrotro.CloudServices.Security.CCAuth.Net
{
    /// <summary>HTTP methods. 095 names them Get/Head/..., 071 GET/HEAD/...: both spellings, one value each.</summary>
    public enum RequestMethod
    {
        GET, HEAD, POST, PUT, PATCH, OPTIONS, DELETE, TRACE,
        Get = GET, Head = HEAD, Post = POST, Put = PUT, Patch = PATCH, Options = OPTIONS, Delete = DELETE, Trace = TRACE,
    }

    /// <summary>A request: method, absolute URI, headers as name/value pairs and an optional JSON body.</summary>
    public class RequestMessage : IDisposable
    {
        public RequestMethod Method { get; set; }
        public string Uri { get; set; }
        public ICollection<KeyValuePair<string, string>> Headers { get; } = new List<KeyValuePair<string, string>>();
        public string Content { get; set; }

        /// <summary>Holds no unmanaged state; the members stay readable after disposal.</summary>
        public void Dispose()
        {
        }
    }

    /// <summary>The answer to a <see cref="RequestMessage"/>: status code and body text.</summary>
    public class ResponseMessage
    {
        public int StatusCode { get; set; }
        public string Content { get; set; }
        public bool IsSuccessStatusCode => StatusCode >= 200 && StatusCode < 300;
    }

    /// <summary>Sends the sign-in client's HTTP requests.</summary>
    public interface IRequestHandler
    {
        Task<ResponseMessage> SendAsync(RequestMessage request, CancellationToken cancellationToken);
    }

    /// <summary>Sends requests through an <see cref="HttpMessageHandler"/>.</summary>
    public sealed class HttpRequestHandler : IRequestHandler, IDisposable
    {
        private readonly HttpClient _client;

        public HttpRequestHandler(HttpMessageHandler handler, bool disposeHandler)
        {
            _client = new HttpClient(handler, disposeHandler);
        }

        public async Task<ResponseMessage> SendAsync(RequestMessage request, CancellationToken cancellationToken)
        {
            using var message = new HttpRequestMessage(new HttpMethod(request.Method.ToString().ToUpperInvariant()), request.Uri);
            if (request.Content != null)
            {
                message.Content = new StringContent(request.Content, Encoding.UTF8, "application/json");
            }

            foreach (var header in request.Headers)
            {
                message.Headers.TryAddWithoutValidation(header.Key, header.Value);
            }

            using var response = await _client.SendAsync(message, cancellationToken).ConfigureAwait(false);
            return new ResponseMessage { StatusCode = (int)response.StatusCode, Content = await response.Content.ReadAsStringAsync(cancellationToken).ConfigureAwait(false) };
        }

        public void Dispose() => _client.Dispose();
    }
}
