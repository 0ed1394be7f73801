/*
 * Sends JSON REST requests relative to one base address and hands back either raw responses or
 * deserialized replies. Constructors fix the base address, the client-wide RequestSettings and an
 * optional service key, and each instance owns one HttpClient. Every Raw helper funnels into
 * SendAsync, which builds the URI, applies the client settings and then the call's settings, and
 * signs with the service key only when no Authorization header was set. GetAsync and PutJsonAsync
 * add a status check and ReadContentAsync on top. Dispose releases the HttpClient, after which
 * sends throw ObjectDisposedException.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Obrotro.CloudServices.ServiceRuntime.ApiClient
{
    /// <summary>
    /// Base of the cloud REST clients: sends requests relative to the service's base address with
    /// the client's settings (headers, transaction id, bearer token or service-key signature),
    /// writes bodies as JSON and reads JSON replies, all with Newtonsoft.Json.
    /// </summary>
    public abstract class ServiceClient : IDisposable
    {
        /// <summary>
        /// Header used when a settings object carries a non-empty transaction id. A call's own id
        /// replaces the client's.
        /// </summary>
        private const string TransactionIdHeader = "Obrotro-TransactionId";
        /// <summary>
        /// Scheme prefix shared by bearer-token and service-key Authorization values.
        /// </summary>
        private const string AuthorizationScheme = "CWSAuth";

        /// <summary>
        /// One HttpClient per instance, created in the settings constructor and disposed in
        /// Dispose(bool).
        /// </summary>
        private readonly HttpClient _client;
        /// <summary>
        /// Set only by the ServiceKeyParameters constructors. When it has a value, SendAsync signs
        /// each request that ends up without an Authorization header.
        /// </summary>
        private readonly ServiceKeyParameters? _serviceKey;
        /// <summary>
        /// Never null: the constructors and SetRequestSettings replace null with a new empty
        /// instance, so SendAsync can read it without checks.
        /// </summary>
        private RequestSettings _settings;

        /// <summary>
        /// Chains with null settings, which becomes an empty settings object.
        /// </summary>
        protected ServiceClient(Uri serviceUri, HttpMessageHandler handler = null, bool disposeHandler = true)
            : this(serviceUri, (RequestSettings)null, handler, disposeHandler)
        {
        }

        /// <summary>
        /// Chains with null settings and then stores the key. A client built this way starts with
        /// empty settings, and SetRequestSettings can add some later without losing the key.
        /// </summary>
        protected ServiceClient(Uri serviceUri, ServiceKeyParameters parameters, HttpMessageHandler handler = null, bool disposeHandler = true)
            : this(serviceUri, (RequestSettings)null, handler, disposeHandler)
        {
            _serviceKey = parameters;
        }

        /// <summary>
        /// With no handler, HttpClient uses its default handler. With one, disposeHandler decides
        /// whether disposing the HttpClient also disposes the handler.
        /// </summary>
        protected ServiceClient(Uri serviceUri, RequestSettings settings, HttpMessageHandler handler = null, bool disposeHandler = true)
        {
            ThrowIfNull(serviceUri, nameof(serviceUri));
            // The base address always ends in '/', so relative paths are appended to it.
            BaseAddress = serviceUri.AbsoluteUri.EndsWith("/") ? serviceUri : new Uri(serviceUri.AbsoluteUri + "/");
            // Stores the given object itself, not a copy, so later changes the caller makes to it
            // reach every subsequent request.
            _settings = settings ?? RequestSettings.Empty;
            _client = handler == null ? new HttpClient() : new HttpClient(handler, disposeHandler);
        }

        /// <summary>
        /// ToUri rejects null or empty strings and requires an absolute URI; a relative string
        /// makes the Uri constructor throw UriFormatException.
        /// </summary>
        protected ServiceClient(string serviceUri, HttpMessageHandler handler = null, bool disposeHandler = true)
            : this(ToUri(serviceUri), handler, disposeHandler)
        {
        }

        protected ServiceClient(string serviceUri, ServiceKeyParameters parameters, HttpMessageHandler handler = null, bool disposeHandler = true)
            : this(ToUri(serviceUri), parameters, handler, disposeHandler)
        {
        }

        protected ServiceClient(string serviceUri, RequestSettings settings, HttpMessageHandler handler = null, bool disposeHandler = true)
            : this(ToUri(serviceUri), settings, handler, disposeHandler)
        {
        }

        public Uri BaseAddress { get; }

        /// <summary>
        /// A copy of the client's settings: changing it changes nothing until it is passed to a
        /// request or to SetRequestSettings.
        /// </summary>
        public RequestSettings RequestSettings => _settings.Copy();

        /// <summary>
        /// Stores the reference as given, unlike the RequestSettings getter, which copies. Null
        /// resets the client to empty settings.
        /// </summary>
        public void SetRequestSettings(RequestSettings settings)
        {
            _settings = settings ?? RequestSettings.Empty;
        }

        public static void ThrowIfNull(object value, string name)
        {
            if (value == null)
            {
                throw new ArgumentNullException(name);
            }
        }

        /// <summary>
        /// Null throws ArgumentNullException and an empty string throws ArgumentException. A
        /// whitespace-only string passes.
        /// </summary>
        public static void ThrowIfNullOrEmpty(string value, string name)
        {
            ThrowIfNull(value, name);
            if (value.Length == 0)
            {
                throw new ArgumentException("Value must not be empty.", name);
            }
        }

        /// <summary>
        /// Throws only when invalid is true. For example, ThrowIfInvalid(take &lt; 0, "take", "take
        /// &gt;= 0") with take = -1 throws ArgumentException whose message starts "Invalid
        /// argument: take &gt;= 0".
        /// </summary>
        public static void ThrowIfInvalid(bool invalid, string name, string condition)
        {
            if (invalid)
            {
                throw new ArgumentException($"Invalid argument: {condition}", name);
            }
        }

        /// <summary>
        /// The Raw helpers return the response without checking its status, and the caller owns and
        /// must dispose it. Overloads without settings pass null, so only the client's settings
        /// apply.
        /// </summary>
        protected Task<HttpResponseMessage> RawGetAsync(CancellationToken cancellationToken, string uri, params KeyValuePair<string, string>[] parameters)
            => SendAsync(HttpMethod.Get, cancellationToken, null, uri, parameters, null);

        protected Task<HttpResponseMessage> RawGetAsync(CancellationToken cancellationToken, RequestSettings settings, string uri, params KeyValuePair<string, string>[] parameters)
            => SendAsync(HttpMethod.Get, cancellationToken, settings, uri, parameters, null);

        protected Task<HttpResponseMessage> RawDeleteAsync(CancellationToken cancellationToken, string uri, params KeyValuePair<string, string>[] parameters)
            => SendAsync(HttpMethod.Delete, cancellationToken, null, uri, parameters, null);

        protected Task<HttpResponseMessage> RawDeleteAsync(CancellationToken cancellationToken, RequestSettings settings, string uri, params KeyValuePair<string, string>[] parameters)
            => SendAsync(HttpMethod.Delete, cancellationToken, settings, uri, parameters, null);

        /// <summary>
        /// DELETE with a JSON body, serialized when SendAsync builds the request.
        /// </summary>
        protected Task<HttpResponseMessage> RawDeleteAsync<T>(CancellationToken cancellationToken, string uri, T content, params KeyValuePair<string, string>[] parameters)
            => SendAsync(HttpMethod.Delete, cancellationToken, null, uri, parameters, () => JsonContent(content));

        protected Task<HttpResponseMessage> RawPostAsync(CancellationToken cancellationToken, string uri, params KeyValuePair<string, string>[] parameters)
            => SendAsync(HttpMethod.Post, cancellationToken, null, uri, parameters, null);

        protected Task<HttpResponseMessage> RawPostAsync(CancellationToken cancellationToken, RequestSettings settings, string uri, params KeyValuePair<string, string>[] parameters)
            => SendAsync(HttpMethod.Post, cancellationToken, settings, uri, parameters, null);

        /// <summary>
        /// The content factory is invoked once, inside SendAsync, and the request disposes what it
        /// returns.
        /// </summary>
        protected Task<HttpResponseMessage> RawPostAsync(CancellationToken cancellationToken, string uri, Func<HttpContent> content, params KeyValuePair<string, string>[] parameters)
            => SendAsync(HttpMethod.Post, cancellationToken, null, uri, parameters, content);

        protected Task<HttpResponseMessage> RawPutAsync(CancellationToken cancellationToken, string uri, params KeyValuePair<string, string>[] parameters)
            => SendAsync(HttpMethod.Put, cancellationToken, null, uri, parameters, null);

        protected Task<HttpResponseMessage> RawPutAsync(CancellationToken cancellationToken, RequestSettings settings, string uri, params KeyValuePair<string, string>[] parameters)
            => SendAsync(HttpMethod.Put, cancellationToken, settings, uri, parameters, null);

        /// <summary>
        /// The body is serialized by JsonContent only when the request is built, so the object's
        /// state at send time is what goes out.
        /// </summary>
        protected Task<HttpResponseMessage> RawPostJsonAsync<T>(CancellationToken cancellationToken, string uri, T content, params KeyValuePair<string, string>[] parameters)
            => SendAsync(HttpMethod.Post, cancellationToken, null, uri, parameters, () => JsonContent(content));

        protected Task<HttpResponseMessage> RawPostJsonAsync<T>(CancellationToken cancellationToken, RequestSettings settings, string uri, T content, params KeyValuePair<string, string>[] parameters)
            => SendAsync(HttpMethod.Post, cancellationToken, settings, uri, parameters, () => JsonContent(content));

        protected Task<HttpResponseMessage> RawPutJsonAsync<T>(CancellationToken cancellationToken, string uri, T content, params KeyValuePair<string, string>[] parameters)
            => SendAsync(HttpMethod.Put, cancellationToken, null, uri, parameters, () => JsonContent(content));

        protected Task<HttpResponseMessage> RawPutJsonAsync<T>(CancellationToken cancellationToken, RequestSettings settings, string uri, T content, params KeyValuePair<string, string>[] parameters)
            => SendAsync(HttpMethod.Put, cancellationToken, settings, uri, parameters, () => JsonContent(content));

        /// <summary>
        /// GETs the uri and reads the reply as T; a failure status throws HttpRequestException.
        /// </summary>
        public async Task<T> GetAsync<T>(CancellationToken cancellationToken, RequestSettings settings, string uri, params KeyValuePair<string, string>[] parameters)
        {
            // The using block disposes the response after its body has been read, so the returned
            // T holds no link to it.
            using (var response = await RawGetAsync(cancellationToken, settings, uri, parameters).ConfigureAwait(false))
            {
                response.EnsureSuccessStatusCode();
                return await ReadContentAsync<T>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// PUTs content as JSON and reads the reply as TOut; a failure status throws
        /// HttpRequestException.
        /// </summary>
        protected async Task<TOut> PutJsonAsync<TIn, TOut>(CancellationToken cancellationToken, string uri, TIn content, params KeyValuePair<string, string>[] parameters)
        {
            // Sends no per-call settings, so only the client's settings and service key apply.
            using (var response = await RawPutJsonAsync(cancellationToken, uri, content, parameters).ConfigureAwait(false))
            {
                response.EnsureSuccessStatusCode();
                return await ReadContentAsync<TOut>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Reads the body as JSON; an empty body gives default(T).
        /// </summary>
        protected async Task<T> ReadContentAsync<T>(HttpResponseMessage response, CancellationToken cancellationToken)
        {
            ThrowIfNull(response, nameof(response));
            // Null content yields default(T): null for reference types and zero or false for value
            // types.
            if (response.Content == null)
            {
                return default(T);
            }

            var text = await response.Content.ReadAsStringAsync(cancellationToken).ConfigureAwait(false);
            // Whitespace-only bodies, as well as empty ones, also yield default(T).
            if (string.IsNullOrWhiteSpace(text))
            {
                return default(T);
            }

            // A string is read from a JSON string literal; any other body is handed back as text.
            if (typeof(T) == typeof(string) && !text.TrimStart().StartsWith("\""))
            {
                // For example, the body hello with T = string comes back as hello unchanged, while
                // the body "hello" (quotes included) goes on to JSON and returns hello without the
                // quotes.
                return (T)(object)text;
            }

            // Malformed JSON, or JSON that does not fit T, makes Newtonsoft.Json throw here.
            return JsonConvert.DeserializeObject<T>(text);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Disposing the HttpClient also disposes a passed handler when disposeHandler was
                // true.
                _client.Dispose();
            }
        }

        private static Uri ToUri(string serviceUri)
        {
            ThrowIfNullOrEmpty(serviceUri, nameof(serviceUri));
            return new Uri(serviceUri, UriKind.Absolute);
        }

        /// <summary>
        /// A null content object serializes to the JSON text null. The body is sent as UTF-8 with
        /// type application/json.
        /// </summary>
        private static HttpContent JsonContent<T>(T content)
        {
            return new StringContent(JsonConvert.SerializeObject(content), Encoding.UTF8, "application/json");
        }

        private async Task<HttpResponseMessage> SendAsync(HttpMethod method, CancellationToken cancellationToken, RequestSettings settings, string uri, KeyValuePair<string, string>[] parameters, Func<HttpContent> content)
        {
            var requestUri = new Uri(BaseAddress, UriHelper.BuildEscapedUri((uri ?? string.Empty).TrimStart('/'), parameters));
            using (var request = new HttpRequestMessage(method, requestUri))
            {
                // The request is disposed once the send returns, and its content with it. The
                // response stays open for the caller.
                request.Content = content?.Invoke();

                // The client's settings apply first; the call's own settings add headers and
                // override the transaction id and bearer token.
                foreach (var current in new[] { _settings, settings })
                {
                    // Only the per-call settings can be null here, because _settings never is.
                    if (current == null)
                    {
                        continue;
                    }

                    if (current.Headers.HasValue && current.Headers.Value != null)
                    {
                        foreach (var header in current.Headers.Value)
                        {
                            // Remove-then-add lets a later value replace an earlier one of the
                            // same name, so a per-call header overrides a client header. A null
                            // value is sent as an empty string, and a name the request-header
                            // collection refuses, such as Content-Type, is dropped without error.
                            request.Headers.Remove(header.Key);
                            request.Headers.TryAddWithoutValidation(header.Key, header.Value ?? string.Empty);
                        }
                    }

                    if (!string.IsNullOrEmpty(current.IncomingHeaders?.TransactionId))
                    {
                        request.Headers.Remove(TransactionIdHeader);
                        request.Headers.TryAddWithoutValidation(TransactionIdHeader, current.IncomingHeaders.TransactionId);
                    }

                    // Within one settings object the bearer token is applied after its headers, so
                    // it overrides an Authorization header listed there. A later per-call
                    // Authorization header still replaces a client bearer.
                    if (!string.IsNullOrEmpty(current.BearerToken))
                    {
                        request.Headers.Remove("Authorization");
                        request.Headers.TryAddWithoutValidation("Authorization", $"{AuthorizationScheme} bearer={current.BearerToken}");
                    }
                }

                // A bearer token or an explicit Authorization header from either settings object
                // takes precedence over the service-key signature.
                if (_serviceKey.HasValue && !request.Headers.Contains("Authorization"))
                {
                    request.Headers.TryAddWithoutValidation("Authorization", SignWithServiceKey(method, requestUri));
                }

                // Non-success statuses come back as ordinary responses. Cancellation and transport
                // failures surface as exceptions from HttpClient.
                return await _client.SendAsync(request, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Names the calling service and instance and signs "METHOD uri" with HMAC-SHA256 under
        /// the signing key, so the receiver can check who sent the request.
        /// </summary>
        private string SignWithServiceKey(HttpMethod method, Uri requestUri)
        {
            // A null signing key is treated as empty before the HMAC key bytes are derived.
            var key = _serviceKey.Value;
            using (var hmac = new HMACSHA256(Encoding.UTF8.GetBytes(key.SigningKey.Value ?? string.Empty)))
            {
                var signature = Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes(method.Method + " " + requestUri.AbsoluteUri)));
                // The header carries the scheme, then service, instance and the Base64 signature,
                // separated by commas.
                return $"{AuthorizationScheme} service={key.ServiceName.Value}, instance={key.InstanceId.Value}, signature={signature}";
            }
        }
    }
}
