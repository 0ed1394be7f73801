/*
 * Rebuilds an absolute Uri from a request's scheme, host, port, path and query, and copies request
 * headers into an HttpHeaders collection, filling in defaults where the request leaves host or
 * port out.
 */
using Microsoft.AspNetCore.Http;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using Obrotro.Xaxd.Utils.Uri;

namespace Obrotro.Xaxd.Authentication.AspNetCore.ObviNex;

internal static class HttpRequestExtensions
{
    public static Uri GetUri(this HttpRequest request)
    {
        _ = request ?? throw new ArgumentNullException(nameof(request));

        if (String.IsNullOrWhiteSpace(request.Scheme))
        {
            throw new ArgumentException(@"HTTP request Scheme is not specified");
        }

        // A missing Host header yields this placeholder host rather than an exception.
        string host = request.Host.HasValue ? request.Host.Host : "UNKNOWN-HOST";
        int defaultPort = request.Scheme == Uri.UriSchemeHttps ? 443 : 80;
        int port = request.Host.HasValue
            ? request.Host.Port.GetValueOrDefault(defaultPort)
            : defaultPort;

        var uriBuilder = new UriBuilder(request.Scheme, host, port);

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

    /// <summary>
    /// The request's headers as <see cref="HttpHeaders"/>, the form CwcSettings reads them in.
    /// </summary>
    public static HttpHeaders ToHttpHeaders(this IHeaderDictionary headers)
    {
        // A fresh HttpRequestMessage supplies an empty, writable header collection.
        var result = new HttpRequestMessage().Headers;
        foreach (var header in headers)
        {
            // Format checks are skipped, and a header the collection refuses is not added, since
            // the return value is ignored.
            result.TryAddWithoutValidation(header.Key, (IEnumerable<string>)header.Value);
        }

        return result;
    }
}
