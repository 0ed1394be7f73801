using System;
using System.Collections.Generic;
using System.Linq;

namespace Obrotro.CloudServices.ServiceRuntime.ApiClient
{
    /// <summary>
    /// Builds request URIs: the path is kept as given and each query name and value is escaped.
    /// </summary>
    public static class UriHelper
    {
        /// <summary>
        /// Appends the parameters to the path as an escaped query string. Parameters whose value
        /// is null are left out; an empty value is sent as "name=".
        /// </summary>
        public static string BuildEscapedUri(string path, params KeyValuePair<string, string>[] parameters)
        {
            var query = string.Join("&", (parameters ?? Array.Empty<KeyValuePair<string, string>>())
                .Where(p => p.Value != null)
                .Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value)));

            if (query.Length == 0)
            {
                return path;
            }

            return path + (path.Contains('?') ? "&" : "?") + query;
        }
    }
}
