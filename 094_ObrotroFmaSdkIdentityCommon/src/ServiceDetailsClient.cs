/*
 * Forwards JSON-described requests to a service endpoint on behalf of one customer and virtual
 * site. MakeRequestAsync deserializes a RequestWrapperModel and has it substitute the stored ids
 * into its URL placeholders. It then rejects absolute targets and, for POST only, sends the body
 * through GetResponseViaPostAsync. That method returns headers and body combined into one
 * JSON-shaped string and turns failures into ServiceDetailsException. The ids are fixed at
 * construction and shared by every request.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Obrotro.CloudServices.ServiceRuntime.ApiClient;
using Obrotro.Fma.Sdk.Identity.Interface;
using Newtonsoft.Json;

namespace Obrotro.Fma.Sdk.Identity.Common
{
    public class ServiceDetailsClient : ServiceClient
    {
        /// <summary>
        /// Substituted for CustomerIdPlaceholder in each request's relative URL. Every constructor
        /// sets this field and VirtualSiteId, and otherwise only forwards its arguments to the base
        /// client.
        /// </summary>
        private readonly string CustomerId;

        private readonly string VirtualSiteId;

        public ServiceDetailsClient(string customerId, string virtualSiteId, Uri serviceUri, HttpMessageHandler handler = null, bool disposeHandler = true) : base(serviceUri, handler, disposeHandler)
        {
            CustomerId = customerId;
            VirtualSiteId = virtualSiteId;
        }

        public ServiceDetailsClient(string customerId, string virtualSiteId, Uri serviceUri, ServiceKeyParameters parameters, HttpMessageHandler handler = null, bool disposeHandler = true) : base(serviceUri, parameters, handler, disposeHandler)
        {
            CustomerId = customerId;
            VirtualSiteId = virtualSiteId;
        }

        public ServiceDetailsClient(string customerId, string virtualSiteId, Uri serviceUri, RequestSettings settings, HttpMessageHandler handler = null, bool disposeHandler = true) : base(serviceUri, settings, handler, disposeHandler)
        {
            CustomerId = customerId;
            VirtualSiteId = virtualSiteId;
        }

        public ServiceDetailsClient(string customerId, string virtualSiteId, string serviceUri, HttpMessageHandler handler = null, bool disposeHandler = true) : base(serviceUri, handler, disposeHandler)
        {
            CustomerId = customerId;
            VirtualSiteId = virtualSiteId;
        }

        public ServiceDetailsClient(string customerId, string virtualSiteId, string serviceUri, ServiceKeyParameters parameters, HttpMessageHandler handler = null, bool disposeHandler = true) : base(serviceUri, parameters, handler, disposeHandler)
        {
            CustomerId = customerId;
            VirtualSiteId = virtualSiteId;
        }

        public ServiceDetailsClient(string customerId, string virtualSiteId, string serviceUri, RequestSettings settings, HttpMessageHandler handler = null, bool disposeHandler = true) : base(serviceUri, settings, handler, disposeHandler)
        {
            CustomerId = customerId;
            VirtualSiteId = virtualSiteId;
        }

        public async Task<string> GetResponseViaPostAsync(string uri, string request, CancellationToken cancellationToken)
        {
            try
            {
                using (var response = await RawPostJsonAsync<string>(cancellationToken, uri, request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        var result = await ReadContentAsync<string>(response, cancellationToken).ConfigureAwait(false);
                        // Headers are serialized as JSON while the body text is spliced in
                        // unquoted, so the result is valid JSON only when the body is itself JSON.
                        // For example, body {"a":1} gives {"Headers": ..., "Body": {"a":1} }.
                        var headers = JsonConvert.SerializeObject(response.Headers);
                        return "{\"Headers\": " + headers + ", \"Body\": " + result + " }";
                    }

                    // A non-success status becomes a ServiceDetailsException carrying the reason
                    // phrase, the raw body text (empty when there is no content) and the status
                    // code.
                    var responseBodyString = response.Content != null ? await response.Content.ReadAsStringAsync().ConfigureAwait(false) : string.Empty;

                    // Throwing ServiceDetailsException will allow us also distinguish between Http errors and our internal errors (like Json conversion or something else ).
                    throw new ServiceDetailsException(response.ReasonPhrase, responseBodyString, response.StatusCode, null);
                }
            }
            catch (ServiceDetailsException)
            {
                // Rethrown as is, so the HTTP error raised above is not rewrapped by the general
                // handler below.
                throw;
            }
            catch (Exception ex)
            {
                // Any other exception, cancellation included, is reported as 503
                // ServiceUnavailable. For an HttpRequestException the inner exception's message is
                // used when one is present.
                var errorMessage = ex is HttpRequestException && ex.InnerException != null ? ex.InnerException.Message : ex.Message;     
                throw new ServiceDetailsException("ServiceUnavailable", "Check if service " + uri + " is available", errorMessage, HttpStatusCode.ServiceUnavailable, ex);
            }
        }

        /// <summary>
        /// Creates a RequestWrapperModel from the request json and posts its RequestBody to the resolved relative url.
        /// Only POST requests are sent; for other http methods null is returned.
        /// </summary>
        /// <exception cref="ServiceDetailsException"></exception>
        /// <exception cref="ArgumentException"></exception>
        /// <exception cref="InvalidCastException"></exception>
        public async Task<string> MakeRequestAsync(string requestJson, CancellationToken cancellationToken)
        {
            RequestWrapperModel requestWrapperModel;
            try
            {
                requestWrapperModel = JsonConvert.DeserializeObject<RequestWrapperModel>(requestJson);
            }
            catch (Exception ex)
            {
                // Malformed JSON here and a JSON null below both surface as InvalidCastException,
                // so callers see one exception type for an unusable wrapper.
                throw new InvalidCastException($"Exception occured while parsing requestWrapperModel object from string {requestJson} {ex.Message}");
            }

            if (requestWrapperModel != null)
            {
                var relativeUrl = requestWrapperModel.RetrieveRelativeUrl(CustomerId, VirtualSiteId);
                if (Uri.TryCreate(relativeUrl, UriKind.Absolute, out var absoluteUri)
                    && !(absoluteUri.IsFile && relativeUrl.StartsWith("/", StringComparison.Ordinal) && !relativeUrl.StartsWith("//", StringComparison.Ordinal) && !relativeUrl.StartsWith("/\\", StringComparison.Ordinal)))
                {
                    throw new ArgumentException($"Absolute uri found in relativeUrl RequestWrapperModel={requestWrapperModel}");
                }

                var httpMethodType = requestWrapperModel.RetrieveHttpMethodType();
                // This method is currently available only for POST
                if (httpMethodType.Equals(HttpMethodType.POST))
                {
                    string requestBody;
                    try
                    {
                        // Newtonsoft fills an object-typed property with a string only when the
                        // JSON value is a string. An embedded JSON object arrives as a JObject and
                        // this cast fails, so RequestBody must be the payload already serialized
                        // as a JSON string.
                        requestBody = (string)requestWrapperModel.RequestBody;
                    }
                    catch (Exception ex)
                    {
                        throw new InvalidCastException($"Exception occured while casting requestBody={requestWrapperModel.RequestBody} as string - {ex.Message}");
                    }

                    return await GetResponseViaPostAsync(relativeUrl, requestBody, cancellationToken).ConfigureAwait(false);
                }
            }
            else
            {
                throw new InvalidCastException("Failed to parse requestWrapperModel object from string " + requestJson);
            }

            return null;
        }
    }

    public enum HttpMethodType
    {
        UNDEFINED,
        GET,
        POST,
        PUT,
        DELETE
    }

    /// <summary>
    /// Deserialized from the caller's request JSON. RelativeUrl may contain placeholder tokens that
    /// RetrieveRelativeUrl replaces with the client's customer and virtual site ids.
    /// </summary>
    public class RequestWrapperModel
    {
        public object RequestBody { get; set; }

        public string RelativeUrl { get; set; }

        public string HttpMethod { get; set; }

        public string CustomerIdPlaceholder { get; set; }

        public string VirtualSiteIdPlaceholder { get; set; }

        /// <summary>
        /// Used in every ArgumentException message here, so the request body text appears in those
        /// messages.
        /// </summary>
        public override string ToString()
        {
            return $";HttpMethod={HttpMethod}RelativeUrl={RelativeUrl};CustomerIdPlaceholder={CustomerIdPlaceholder};VirtualSiteIdPlaceholder={VirtualSiteIdPlaceholder};RequestBody={RequestBody?.ToString()}";
        }

        public HttpMethodType RetrieveHttpMethodType()
        {
            HttpMethodType httpMethodType;

            // Matching is case-insensitive, so "Post" and "POST" both map to POST. Any other value
            // throws instead of returning UNDEFINED.
            switch (HttpMethod.ToLowerInvariant())
            {
                case "get":
                    httpMethodType = HttpMethodType.GET;
                    break;
                case "post":
                    httpMethodType = HttpMethodType.POST;
                    break;
                case "put":
                    httpMethodType = HttpMethodType.PUT;
                    break;
                case "delete":
                    httpMethodType = HttpMethodType.DELETE;
                    break;
                default:
                    throw new ArgumentException($"HttpMethod not supported RequestWrapperModel={this}");
            }

            return httpMethodType;
        }

        /// <summary>
        /// Example: RelativeUrl "/c/{cid}/s/{sid}" with placeholders "{cid}" and "{sid}" and ids
        /// "c1" and "v9" yields "/c/c1/s/v9"; Replace substitutes every occurrence. An empty
        /// placeholder skips its substitution. A set placeholder with an empty id, or one absent
        /// from the URL, throws.
        /// </summary>
        public string RetrieveRelativeUrl(string customerId, string virtualSiteId)
        {
            if (!string.IsNullOrEmpty(RelativeUrl))
            {
                var relativeUrl = RelativeUrl;
                if (!string.IsNullOrEmpty(CustomerIdPlaceholder))
                {
                    if (!string.IsNullOrEmpty(customerId))
                    {
                        if (!RelativeUrl.Contains(CustomerIdPlaceholder))
                        {
                            throw new ArgumentException($"CustomerIdPlaceHolder not found in relativeUrl. RequestWrapperModel={this}");
                        }

                        relativeUrl = RelativeUrl.Replace(CustomerIdPlaceholder, customerId);
                    }
                    else
                    {
                        throw new ArgumentException($"CustomerId not found RequestWrapperModel={this}");
                    }
                }

                if (!string.IsNullOrEmpty(VirtualSiteIdPlaceholder))
                {
                    if (!string.IsNullOrEmpty(virtualSiteId))
                    {
                        // Presence is checked against the original RelativeUrl, while replacement
                        // runs on the string that already has the customer id substituted. The two
                        // differ only if the customer substitution adds or removes this token.
                        if (!RelativeUrl.Contains(VirtualSiteIdPlaceholder))
                        {
                            throw new ArgumentException($"VirtualSiteIdPlaceholder not found in relativeUrl. RequestWrapperModel={this}");
                        }

                        relativeUrl = relativeUrl.Replace(VirtualSiteIdPlaceholder, virtualSiteId);
                    }
                    else
                    {
                        throw new ArgumentException($"VirtualSiteId not found RequestWrapperModel={this}");
                    }
                }

                return relativeUrl;
            }

            throw new ArgumentException($"RelativeUrl not found RequestWrapperModel={this}");
        }
    }

    /// <summary>
    /// Result of IdentityInfo.GetIdentityType, where SamName is the fallback for any string that is
    /// neither a UPN nor a parseable SID.
    /// </summary>
    public enum IdentityType
    {
        SamName,
        Upn,
        Sid
    }
}
