/*
 * Rebuilds the absolute URL a client used to reach a service, from an HttpRequestMessage, from
 * HttpHeaders or an IHeaderDictionary plus a request URI, or from an ASP.NET Core HttpRequest. The
 * header overloads seed a UriBuilder with the given URI and let forwarding headers replace its
 * scheme, host and port. They then pass the builder to ConstructUriInternal, which percent-decodes
 * everything before the query and appends the query unchanged. GetUri builds a System.Uri straight
 * from the request's scheme, host, port, path and query and ignores forwarding headers.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using Microsoft.AspNetCore.Http;

namespace Obrotro.Xaxd.Utils.Uri
{
    public static class HttpHeadersExtensions
    {
        /// <summary>
        /// Uses the message's own RequestUri as the base, so forwarding headers set on the message
        /// override its scheme, host and port.
        /// </summary>
        public static string ConstructUri(this HttpRequestMessage request, bool dontEscape = true)
        {
            return request.Headers.ConstructUri(request.RequestUri, dontEscape);
        }

        public static string ConstructUri(this HttpHeaders headers, System.Uri requestUri, bool dontEscape = true)
        {
            UriBuilder uriBuilder = new UriBuilder(requestUri);

            if (headers != null)
            {
                foreach (var httpHeader in headers)
                {
                    // A forwarding header is applied only when it has exactly one value. With no
                    // value or several values, the part taken from requestUri stays in place.
                    if (string.Equals(httpHeader.Key, "X-Forwarded-Proto", StringComparison.OrdinalIgnoreCase)
                        && httpHeader.Value.Count() == 1)
                    {
                        uriBuilder.Scheme = httpHeader.Value.First();
                    }
                    else if (string.Equals(httpHeader.Key, "X-Forwarded-Host", StringComparison.OrdinalIgnoreCase)
                        && httpHeader.Value.Count() == 1)
                    {
                        uriBuilder.Host = httpHeader.Value.First();
                    }
                    else if (string.Equals(httpHeader.Key, "X-Forwarded-Port", StringComparison.OrdinalIgnoreCase) 
                        && httpHeader.Value.Count() == 1)
                    {
                        // int.Parse throws FormatException for a non-numeric or empty port, and
                        // that exception is not caught here.
                        uriBuilder.Port = int.Parse(httpHeader.Value.First(), System.Globalization.CultureInfo.InvariantCulture);
                    }
                }
            }

            return ConstructUriInternal(uriBuilder, dontEscape);
        }

        public static string ConstructUri(this IHeaderDictionary headers, System.Uri requestUri, bool dontEscape = true)
        {
            UriBuilder uriBuilder = new UriBuilder(requestUri);

            if (headers != null)
            {
                foreach (var httpHeader in headers)
                {
                    // Same rules as the HttpHeaders overload. StringValues converts implicitly to
                    // its single string, and continue skips the remaining key tests once a header
                    // has been applied.
                    if (string.Equals(httpHeader.Key, "X-Forwarded-Proto", StringComparison.OrdinalIgnoreCase))
                    {
                        if (httpHeader.Value.Count == 1)
                        {
                            uriBuilder.Scheme = httpHeader.Value;
                            continue;
                        }
                    }
                    if (string.Equals(httpHeader.Key, "X-Forwarded-Host", StringComparison.OrdinalIgnoreCase))
                    {
                        if (httpHeader.Value.Count == 1)
                        {
                            uriBuilder.Host = httpHeader.Value;
                            continue;
                        }
                    }
                    if (string.Equals(httpHeader.Key, "X-Forwarded-Port", StringComparison.OrdinalIgnoreCase))
                    {
                        if (httpHeader.Value.Count == 1)
                        {
                            uriBuilder.Port = int.Parse(httpHeader.Value, System.Globalization.CultureInfo.InvariantCulture);
                        }
                    }
                }
            }

            return ConstructUriInternal(uriBuilder, dontEscape);
        }

        public static System.Uri GetUri(this HttpRequest request)
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            if (string.IsNullOrWhiteSpace(request.Scheme))
            {
                throw new ArgumentException("HTTP request Scheme is not specified");
            }

            // A missing Host gets the placeholder name so a URI can still be built. The default
            // port is 443 only when the scheme is exactly "https", and 80 otherwise; UriBuilder
            // then leaves a scheme's default port out of the string form.
            var hostname = request.Host.HasValue ? request.Host.Host : "UNKNOWN-HOST";
            int defaultPort = (request.Scheme == System.Uri.UriSchemeHttps) 
                ? 443 
                : 80;
            int port = request.Host.HasValue ? request.Host.Port.GetValueOrDefault(defaultPort) : defaultPort;

            UriBuilder uriBuilder = new UriBuilder(request.Scheme, hostname, port);
            if (request.Path.HasValue)
            {
                uriBuilder.Path = request.Path.Value;
            }

            if (request.QueryString.HasValue)
            {
                uriBuilder.Query = request.QueryString.Value;
            }

            return uriBuilder.Uri;
        }

        private static string ConstructUriInternal(UriBuilder uriBuilder, bool dontEscape)
        {
            string sanitizedUrl = string.IsNullOrEmpty(uriBuilder.Uri.Query)
                ? uriBuilder.Uri.AbsoluteUri
                : uriBuilder.Uri.AbsoluteUri.Replace(uriBuilder.Uri.Query, string.Empty);

            sanitizedUrl = System.Uri.UnescapeDataString(sanitizedUrl);

            return dontEscape
                ? sanitizedUrl + uriBuilder.Uri.Query
                : new System.Uri(sanitizedUrl + uriBuilder.Uri.Query).ToString();
        }
    }
}
