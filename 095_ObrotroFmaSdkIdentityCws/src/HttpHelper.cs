using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Obrotro.Fma.Sdk.Identity.Cws
{
    /// <summary>
    /// The address a request was sent to before a proxy forwarded it.
    /// </summary>
    internal static class HttpHelper
    {
        /// <summary>
        /// Rewrites scheme, host and port from X-Forwarded-Proto, X-Forwarded-Host and
        /// X-Forwarded-Port (names in any case); a header is applied only when it carries exactly
        /// one value. A null uri stays null.
        /// </summary>
        public static Uri GetXForwardedUri(Uri uri, IEnumerable<KeyValuePair<string, IEnumerable<string>>> headers)
        {
            if (uri == null || headers == null)
            {
                return uri;
            }

            var builder = new UriBuilder(uri);
            foreach (var header in headers)
            {
                var values = header.Value?.ToList();
                if (values == null || values.Count != 1)
                {
                    continue;
                }

                if (string.Equals(header.Key, "X-Forwarded-Proto", StringComparison.OrdinalIgnoreCase))
                {
                    builder.Scheme = values[0];
                }
                else if (string.Equals(header.Key, "X-Forwarded-Host", StringComparison.OrdinalIgnoreCase))
                {
                    builder.Host = values[0];
                }
                else if (string.Equals(header.Key, "X-Forwarded-Port", StringComparison.OrdinalIgnoreCase))
                {
                    builder.Port = int.Parse(values[0], CultureInfo.InvariantCulture);
                }
            }

            return builder.Uri;
        }
    }
}
