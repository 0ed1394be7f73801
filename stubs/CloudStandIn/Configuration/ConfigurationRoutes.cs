// CloudStandIn/Configuration: stand-in for the configuration REST service's zone and edge-server
// routes that 019's ZonesClient and EdgeServersClient call (111 reads zones and edge servers through
// them). Kept in memory per app and virtual site (header X-XD-VirtualSiteIdHeader); answers are computed
// from what callers stored:
//   POST obrotro/Configuration/api/{Zones|EdgeServers}          stores the body with a new Uid
//   GET  obrotro/Configuration/api/{Zones|EdgeServers}?skip&limit  the stored items, in order
//   GET/DELETE obrotro/Configuration/api/{Zones|EdgeServers}/{uid or name}
//   GET  obrotro/Configuration/api/Zones/{uid or name}/EdgeServers  the edge servers in that zone
// Calls must carry a CWSAuth service signature (RegistryRoutes.IsAuthorized), else 401.
// Wired in Program.Build by app.UseConfiguration().
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json.Linq;

namespace CloudStandIn
{
    internal static class ConfigurationRoutes
    {
        private const string BasePath = "obrotro/configuration/api/";
        public static void UseConfiguration(this WebApplication app)
        {
            var items = new Dictionary<string, List<JObject>>(StringComparer.OrdinalIgnoreCase);
            app.Use(async (context, next) =>
            {
                var path = (context.Request.Path.Value ?? string.Empty).Trim('/');
                var at = path.IndexOf(BasePath, StringComparison.OrdinalIgnoreCase);
                var parts = at < 0 ? Array.Empty<string>() : path.Substring(at + BasePath.Length).Split('/');
                if (parts.Length == 0 || !(parts[0].Equals("Zones", StringComparison.OrdinalIgnoreCase) || parts[0].Equals("EdgeServers", StringComparison.OrdinalIgnoreCase)))
                {
                    await next();
                    return;
                }
                if (!RegistryRoutes.IsAuthorized(context.Request))
                {
                    context.Response.StatusCode = StatusCodes.Status401Unauthorized;
                    return;
                }
                var text = await new StreamReader(context.Request.Body).ReadToEndAsync();
                var site = context.Request.Headers["X-XD-VirtualSiteIdHeader"].ToString();
                JToken result;
                lock (items)
                {
                    result = Dispatch(items, context.Request, site, parts, string.IsNullOrWhiteSpace(text) ? null : JToken.Parse(text));
                }
                if (result == null)
                {
                    context.Response.StatusCode = StatusCodes.Status404NotFound;
                    return;
                }
                context.Response.ContentType = "application/json";
                await context.Response.WriteAsync(result.ToString());
            });
        }

        private static List<JObject> Collection(Dictionary<string, List<JObject>> items, string site, string kind)
        {
            var key = site + "/" + kind.ToLowerInvariant();
            return items.TryGetValue(key, out var list) ? list : items[key] = new List<JObject>();
        }

        private static JObject Find(List<JObject> list, string id) =>
            list.FirstOrDefault(i => string.Equals((string)i["Uid"], id, StringComparison.OrdinalIgnoreCase) || string.Equals((string)i["Name"], id, StringComparison.OrdinalIgnoreCase));

        private static JToken Dispatch(Dictionary<string, List<JObject>> items, HttpRequest request, string site, string[] parts, JToken body)
        {
            var list = Collection(items, site, parts[0]);
            var method = request.Method;
            if (parts.Length == 1 && HttpMethods.IsPost(method) && body is JObject created)
            {
                created.Remove("LoggingId");
                created["Uid"] = Guid.NewGuid().ToString();
                list.Add(created);
                return created;
            }
            if (parts.Length == 1 && HttpMethods.IsGet(method))
            {
                var skip = int.TryParse(request.Query["skip"], out var s) ? s : 0;
                var limit = int.TryParse(request.Query["limit"], out var l) ? l : int.MaxValue;
                return new JArray(list.Skip(skip).Take(limit));
            }
            var found = parts.Length >= 2 ? Find(list, Uri.UnescapeDataString(parts[1])) : null;
            if (found == null)
            {
                return null;
            }
            if (parts.Length == 3 && parts[2].Equals("EdgeServers", StringComparison.OrdinalIgnoreCase) && HttpMethods.IsGet(method))
            {
                return new JArray(Collection(items, site, "EdgeServers").Where(e => string.Equals((string)e["ZoneUid"], (string)found["Uid"], StringComparison.OrdinalIgnoreCase)));
            }
            if (parts.Length == 2 && HttpMethods.IsDelete(method))
            {
                list.Remove(found);
            }
            return parts.Length == 2 && (HttpMethods.IsGet(method) || HttpMethods.IsDelete(method)) ? found : null;
        }
    }
}
