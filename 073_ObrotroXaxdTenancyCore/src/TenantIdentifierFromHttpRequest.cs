/*
 * Resolves a tenant id from an HTTP request by trying the configured header names in order and
 * returning a value from the first header present.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using Obrotro.Xaxd.Tenancy.Interfaces;

namespace Obrotro.Xaxd.Tenancy.Core
{
    public sealed class TenantIdentifierFromHttpRequest : ITenantIdentifierFromRequest<HttpRequestMessage>
    {
        private readonly IReadOnlyCollection<string> _headers;

        public TenantIdentifierFromHttpRequest(IReadOnlyCollection<string> headers)
        {
            _headers = headers ?? throw new ArgumentNullException(nameof(headers));
        }

        public string GetTenantId(HttpRequestMessage request)
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            foreach (var headerName in _headers)
            {
                if (request.Headers.TryGetValues(headerName, out var values))
                {
                    // The first matching header wins, and if it carries several values only the
                    // first is returned.
                    return values.FirstOrDefault();
                }
            }

            // Reached when no configured header is present, including when the header list is
            // empty.
            return null;
        }
    }
}
