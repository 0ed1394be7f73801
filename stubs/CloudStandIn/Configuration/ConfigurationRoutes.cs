// CloudStandIn/Configuration: stand-in for the configuration REST service's zone and edge-server
// routes that 019's ZonesClient and EdgeServersClient call (111 reads zones and edge servers through
// them). Kept in memory per app and virtual site (header X-XD-VirtualSiteIdHeader); answers are computed
// from what callers stored; {id} is an item's Uid or Name:
//   POST   obrotro/Configuration/api/{Zones|EdgeServers}          stores the body with a new Uid
//   GET    obrotro/Configuration/api/{Zones|EdgeServers}?skip&limit  the stored items, in order
//   PATCH  obrotro/Configuration/api/{Zones|EdgeServers}          [{Id,Type,UpdateData}]: each found item takes
//          the UpdateData fields; one {Id,ReturnRecord,UpdatedZone|UpdatedEdgeServer} per entry, ReturnValue
//          Success, or ObjectNotFound (no item) for an id not stored
//   DELETE obrotro/Configuration/api/{Zones|EdgeServers}          [ids]: removes those found, answers them
//   GET/DELETE obrotro/Configuration/api/{Zones|EdgeServers}/{id}
//   PATCH  obrotro/Configuration/api/{Zones|EdgeServers}/{id}     the body's non-null fields (not Uid, LoggingId,
//          SkipAuditEntry) change the item; answers the item
//   PUT    obrotro/Configuration/api/{Zones|EdgeServers}/{id}/Metadata  merges the body into the item's
//          MetadataMap, answers the whole map;  DELETE .../Metadata [names] removes them, answers true
//   POST   obrotro/Configuration/api/{Zones|EdgeServers}/{id}/$rename?newName  the item takes the name and is
//          answered; a name another item of the site has is 409, no name 400
//   GET    obrotro/Configuration/api/Zones/{id}/EdgeServers       the edge servers in that zone
//   POST   obrotro/Configuration/api/EdgeServers/$reset           the site's edge-server list starts again empty; true
//   PUT    obrotro/Configuration/api/EdgeServers                  (legacy EdgeServerModel) the edge server whose Uuid
//          the body names takes its non-null fields, MemoryInGB as RamInGB and the TimeStamp of LastNFuseTraffic,
//          LastCbpTraffic, LastStaTraffic as LastNFuseTrafficTime, LastCbpTrafficTime, LastCtxStaTrafficTime;
//          answers the edge server
// An unknown item is 404. GET EdgeServers/Capabilities is not served (404): nothing in the repo names a capability.
// Calls must carry a CWSAuth service signature (RegistryRoutes.IsAuthorized), else 401.
// Wired in Program.Build by app.UseConfiguration().
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CloudStandIn
{
    internal static class ConfigurationRoutes
    {
        private const string BasePath = "obrotro/configuration/api/";
        private static readonly string[] NotStored = { "Uid", "LoggingId", "SkipAuditEntry" };
        private static readonly Dictionary<string, string> LegacyNames = new Dictionary<string, string>
        {
            ["MemoryInGB"] = "RamInGB", ["LastNFuseTraffic"] = "LastNFuseTrafficTime", ["LastCbpTraffic"] = "LastCbpTrafficTime", ["LastStaTraffic"] = "LastCtxStaTrafficTime",
        };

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
                object result;
                string json;
                lock (items)
                {
                    // Answers hold the stored items themselves, so they are written out before another call can change them.
                    result = Dispatch(items, context.Request, site, parts, string.IsNullOrWhiteSpace(text) ? null : JToken.Parse(text));
                    json = result == null || result is int ? null : JsonConvert.SerializeObject(result);
                }
                if (json == null)
                {
                    context.Response.StatusCode = result as int? ?? StatusCodes.Status404NotFound;
                    return;
                }
                context.Response.ContentType = "application/json";
                await context.Response.WriteAsync(json);
            });
        }

        private static List<JObject> Collection(Dictionary<string, List<JObject>> items, string site, string kind)
        {
            var key = site + "/" + kind.ToLowerInvariant();
            return items.TryGetValue(key, out var list) ? list : items[key] = new List<JObject>();
        }

        private static JObject Find(List<JObject> list, string id) =>
            list.FirstOrDefault(i => string.Equals((string)i["Uid"], id, StringComparison.OrdinalIgnoreCase) || string.Equals((string)i["Name"], id, StringComparison.OrdinalIgnoreCase));

        private static object Dispatch(Dictionary<string, List<JObject>> items, HttpRequest request, string site, string[] parts, JToken body)
        {
            var list = Collection(items, site, parts[0]);
            var method = request.Method;
            var edgeServers = parts[0].Equals("EdgeServers", StringComparison.OrdinalIgnoreCase);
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
            if (parts.Length == 1 && HttpMethods.IsPatch(method) && body is JArray updates)
            {
                return new JArray(updates.OfType<JObject>().Select(u => Updated(list, u, edgeServers ? "UpdatedEdgeServer" : "UpdatedZone")));
            }
            if (parts.Length == 1 && HttpMethods.IsDelete(method) && body is JArray ids)
            {
                var removed = ids.Select(i => Find(list, (string)i)).Where(i => i != null).Distinct().ToList();
                removed.ForEach(i => list.Remove(i));
                return new JArray(removed);
            }
            if (edgeServers && parts.Length == 1 && HttpMethods.IsPut(method) && body is JObject model)
            {
                var named = list.FirstOrDefault(e => (string)e["Uuid"] != null && string.Equals((string)e["Uuid"], (string)model["Uuid"], StringComparison.OrdinalIgnoreCase));
                if (named != null)
                {
                    ApplyLegacy(named, model);
                }
                return named;
            }
            if (edgeServers && parts.Length == 2 && parts[1] == "$reset" && HttpMethods.IsPost(method))
            {
                list.Clear();
                return true;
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
            if (parts.Length == 3 && parts[2].Equals("Metadata", StringComparison.OrdinalIgnoreCase))
            {
                return Metadata(found, method, body);
            }
            if (parts.Length == 3 && parts[2] == "$rename" && HttpMethods.IsPost(method))
            {
                return Rename(list, found, request.Query["newName"].ToString());
            }
            if (parts.Length == 2 && HttpMethods.IsPatch(method) && body is JObject update)
            {
                Apply(found, update);
                return found;
            }
            if (parts.Length == 2 && HttpMethods.IsDelete(method))
            {
                list.Remove(found);
            }
            return parts.Length == 2 && (HttpMethods.IsGet(method) || HttpMethods.IsDelete(method)) ? found : null;
        }

        /// <summary>The item takes the update's non-null fields, but keeps its Uid.</summary>
        private static void Apply(JObject item, JObject update)
        {
            foreach (var field in update.Properties().Where(p => p.Value.Type != JTokenType.Null && !NotStored.Contains(p.Name, StringComparer.OrdinalIgnoreCase)))
            {
                item[field.Name] = field.Value.DeepClone();
            }
        }

        private static void ApplyLegacy(JObject edgeServer, JObject model)
        {
            foreach (var field in model.Properties().Where(p => p.Name != "Uuid"))
            {
                var value = LegacyNames.ContainsKey(field.Name) && field.Value is JObject traffic ? traffic["TimeStamp"] : field.Value;
                if (value != null && value.Type != JTokenType.Null)
                {
                    edgeServer[LegacyNames.TryGetValue(field.Name, out var name) ? name : field.Name] = value.DeepClone();
                }
            }
        }

        /// <summary>One entry of a batch update: the updated item, or ObjectNotFound when no item has that id.</summary>
        private static JObject Updated(List<JObject> list, JObject entry, string itemField)
        {
            var id = (string)entry["Id"];
            var found = id == null ? null : Find(list, id);
            if (found == null)
            {
                return new JObject { ["Id"] = id, ["ReturnRecord"] = Record("ObjectNotFound", id) };
            }
            if (entry["UpdateData"] is JObject update)
            {
                Apply(found, update);
            }
            return new JObject { ["Id"] = id, ["ReturnRecord"] = Record("Success"), [itemField] = found };
        }

        private static JObject Record(string value, params string[] formatItems) =>
            new JObject { ["ReturnType"] = "Obrotro.Fma.Sdk.ServiceCore.ReturnCode", ["ReturnValue"] = value, ["FormatItems"] = new JArray(formatItems) };

        private static object Metadata(JObject item, string method, JToken body)
        {
            if (HttpMethods.IsPut(method) && body is JObject values)
            {
                var map = item["MetadataMap"] as JObject ?? (JObject)(item["MetadataMap"] = new JObject());
                foreach (var value in values.Properties())
                {
                    map[value.Name] = value.Value.DeepClone();
                }
                return map;
            }
            if (HttpMethods.IsDelete(method))
            {
                foreach (var name in (body as JArray ?? new JArray()).Values<string>())
                {
                    (item["MetadataMap"] as JObject)?.Remove(name);
                }
                return true;
            }
            return null;
        }

        private static object Rename(List<JObject> list, JObject item, string newName)
        {
            if (string.IsNullOrEmpty(newName))
            {
                return StatusCodes.Status400BadRequest;
            }
            if (list.Any(i => i != item && string.Equals((string)i["Name"], newName, StringComparison.OrdinalIgnoreCase)))
            {
                return StatusCodes.Status409Conflict;
            }
            item["Name"] = newName;
            return item;
        }
    }
}
