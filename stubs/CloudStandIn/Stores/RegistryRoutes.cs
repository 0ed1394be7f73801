// CloudStandIn/Stores: stand-in for the service registry and virtual site registry REST routes the
// 051 and 053 clients call, and for the trust check of the CWSAuth service-key signatures the
// project's own signers (064 ObviNexRequestSigner, 015 ServiceClient) make. Everything is kept in
// memory and every answer is computed from what callers stored:
//   PUT  /api/trust/v1/service_keys/{serviceName}            {"serviceKey":"..."}  registers a key
//   PUT  /api/service_registry/v1/registry/{id}/instance/{instanceId}   stores an InstanceV1
//   POST /api/service_registry/v1/registry/{id}/endpoint_search {"endpointName":...} -> {"instanceInfos":[...]}
//        (names are "type:binding:interface:version"; a "*" part of the name asked for matches any value)
//   PUT/POST/GET/DELETE /api/virtual_site_registry/v1/virtual_site/{id}   a VirtualSiteV1
//   POST /api/virtual_site_registry/v1/virtual_sites {"virtualSiteIds":[...]} -> {"virtualSites":{id:{virtualSite,statusCode}}}
//   GET  /api/virtual_site_registry/v1/service_pool/{pool}/service/{name} -> {"virtualSites":[{virtualSiteId,desiredState}]}
// Registry calls must carry "Authorization: CWSAuth service=S, instance=I, signature=B64" where B64
// is HMAC-SHA256 under S's registered key of "METHOD absolute-uri"; anything else (bearer tokens
// included: no issuer here can vouch for them) is 401; the signature may be quoted. State is kept per
// app; the app's service keys travel with each request (HttpContext.Items) for IsAuthorized. Wired in
// Program.Build by app.UseStores().
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Extensions;
using Newtonsoft.Json.Linq;

namespace CloudStandIn
{
    internal static class RegistryRoutes
    {
        public static void UseStores(this WebApplication app)
        {
            var serviceKeys = new ConcurrentDictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            var instances = new ConcurrentDictionary<(string Registry, string Instance), JObject>();
            var virtualSites = new ConcurrentDictionary<string, JObject>(StringComparer.OrdinalIgnoreCase);
            app.Use(async (context, next) =>
            {
                context.Items[typeof(RegistryRoutes)] = serviceKeys;
                var path = context.Request.Path.Value ?? string.Empty;
                var parts = path.Trim('/').Split('/');
                if (parts.Length < 3 || parts[0] != "api" || !(parts[1] is "trust" or "service_registry" or "virtual_site_registry"))
                {
                    await next();
                    return;
                }
                var method = context.Request.Method;
                var body = await ReadAsync(context.Request);
                if (parts[1] == "trust" && parts.Length == 5 && parts[3] == "service_keys" && HttpMethods.IsPut(method))
                {
                    serviceKeys[parts[4]] = (string)body?["serviceKey"];
                    context.Response.StatusCode = StatusCodes.Status204NoContent;
                    return;
                }
                if (!IsAuthorized(context.Request))
                {
                    context.Response.StatusCode = StatusCodes.Status401Unauthorized;
                    return;
                }
                var result = parts[1] == "service_registry" ? ServiceRegistry(instances, method, parts, body) : VirtualSiteRegistry(virtualSites, method, parts, body);
                if (result == null)
                {
                    context.Response.StatusCode = StatusCodes.Status404NotFound;
                    return;
                }
                context.Response.ContentType = "application/json";
                await context.Response.WriteAsync(result.ToString());
            });
        }

        /// <summary>Checks the CWSAuth service signature against the service's registered key.</summary>
        internal static bool IsAuthorized(HttpRequest request)
        {
            var header = request.Headers.Authorization.ToString();
            if (!header.StartsWith("CWSAuth ", StringComparison.Ordinal))
            {
                return false;
            }
            var fields = header.Substring(8).Split(',').Select(p => p.Trim().Split('=', 2)).Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1].Trim('"'));
            var serviceKeys = request.HttpContext.Items[typeof(RegistryRoutes)] as ConcurrentDictionary<string, string>;
            if (!fields.TryGetValue("service", out var service) || !fields.TryGetValue("signature", out var signature) || serviceKeys == null || !serviceKeys.TryGetValue(service, out var key))
            {
                return false;
            }
            using var hmac = new HMACSHA256(Encoding.UTF8.GetBytes(key ?? string.Empty));
            var expected = hmac.ComputeHash(Encoding.UTF8.GetBytes(request.Method + " " + new Uri(request.GetEncodedUrl()).AbsoluteUri));
            return CryptographicOperations.FixedTimeEquals(expected, Convert.FromBase64String(signature));
        }

        private static JToken ServiceRegistry(ConcurrentDictionary<(string Registry, string Instance), JObject> instances, string method, string[] parts, JObject body)
        {
            // api/service_registry/v1/registry/{id}/...
            if (parts.Length == 7 && parts[5] == "instance" && HttpMethods.IsPut(method))
            {
                body["serviceRegistryId"] = parts[4];
                body["instanceId"] = parts[6];
                return instances[(parts[4], parts[6])] = body;
            }
            if (parts.Length == 6 && parts[5] == "endpoint_search" && HttpMethods.IsPost(method))
            {
                var name = ((string)body?["endpointName"])?.Split(':');
                var found = instances.Where(i => i.Key.Registry == parts[4] && i.Value.SelectTokens("info.endpoints[*].endpointName").Any(n => Matches(name, ((string)n).Split(':')))).Select(i => i.Value);
                return new JObject { ["instanceInfos"] = new JArray(found) };
            }
            return null;
        }

        /// <summary>Whether an endpoint name has the parts asked for, a "*" part matching any value.</summary>
        private static bool Matches(string[] asked, string[] name) =>
            asked != null && asked.Length == name.Length && asked.Zip(name).All(p => p.First == "*" || p.First == p.Second);

        private static JToken VirtualSiteRegistry(ConcurrentDictionary<string, JObject> virtualSites, string method, string[] parts, JObject body)
        {
            // api/virtual_site_registry/v1/...
            if (parts.Length == 5 && parts[3] == "virtual_site")
            {
                if (HttpMethods.IsPut(method) || HttpMethods.IsPost(method))
                {
                    body["virtualSiteId"] = parts[4];
                    return new JObject { ["virtualSite"] = virtualSites[parts[4]] = body };
                }
                if (HttpMethods.IsDelete(method))
                {
                    return virtualSites.TryRemove(parts[4], out var removed) ? new JObject { ["virtualSite"] = removed } : null;
                }
                return virtualSites.TryGetValue(parts[4], out var site) ? new JObject { ["virtualSite"] = site } : null;
            }
            if (parts.Length == 4 && parts[3] == "virtual_sites" && HttpMethods.IsPost(method))
            {
                var result = new JObject();
                foreach (var id in body?["virtualSiteIds"]?.Values<string>() ?? Enumerable.Empty<string>())
                {
                    result[id] = virtualSites.TryGetValue(id, out var site)
                        ? new JObject { ["virtualSite"] = site, ["statusCode"] = "STATUS_CODE_OK" }
                        : new JObject { ["statusCode"] = "STATUS_CODE_NOT_FOUND" };
                }
                return new JObject { ["virtualSites"] = result };
            }
            if (parts.Length == 7 && parts[3] == "service_pool" && parts[5] == "service" && HttpMethods.IsGet(method))
            {
                var pool = Uri.UnescapeDataString(parts[4]);
                var service = Uri.UnescapeDataString(parts[6]);
                var states = new JArray();
                foreach (var site in virtualSites.Values)
                {
                    var desired = site.SelectTokens("services[*]").Where(s => (string)s["name"] == service)
                        .SelectMany(s => s.SelectTokens("servicePools[*]")).FirstOrDefault(p => (string)p["servicePoolId"] == pool);
                    if (desired != null)
                    {
                        states.Add(new JObject { ["virtualSiteId"] = site["virtualSiteId"], ["desiredState"] = desired["desiredState"] });
                    }
                }
                return new JObject { ["virtualSites"] = states };
            }
            return null;
        }

        private static async Task<JObject> ReadAsync(HttpRequest request)
        {
            using var reader = new StreamReader(request.Body);
            var text = await reader.ReadToEndAsync();
            return string.IsNullOrWhiteSpace(text) ? null : JObject.Parse(text);
        }
    }
}
