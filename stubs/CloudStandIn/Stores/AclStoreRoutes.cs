// CloudStandIn/Stores: stand-in for the ACL store routes the 047 client (Obrotro.Xaxd.Cloud.AclStore.Client,
// BackendType other than File) calls for an access check. ACLs are kept in memory per app, by store,
// provider and identity (ignoring case); every answer is computed from what callers stored:
//   POST   /api/acl/{store}                         an AclBase; stored as an Acl (created, lastModified,
//          version 1 more than the one it replaces, eTag "provider:identity:version", no linked identity,
//          no permissions and not disabled unless given), answered back
//   GET    /api/acl/{store}/{provider}/{identity}   the stored Acl, else 404
//   DELETE /api/acl/{store}/{provider}/{identity}   removes it, else 404
// The client signs as 064's ObviNexRequestSigner does ("CWSAuth service=S, instance=I, signature=B64",
// checked by RegistryRoutes.IsAuthorized, else 401); that header tells its calls apart from the data
// store's /api/acl calls (071, 'CWSAuth Service="TOKEN"'), which go on to DataStoreRoutes.
// Wired in Program.Build by app.UseAclStore(), after app.UseStores().
using System;
using System.Collections.Concurrent;
using System.IO;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json.Linq;

namespace CloudStandIn
{
    internal static class AclStoreRoutes
    {
        public static void UseAclStore(this WebApplication app)
        {
            var acls = new ConcurrentDictionary<string, JObject>(StringComparer.OrdinalIgnoreCase);
            app.Use(async (context, next) =>
            {
                var request = context.Request;
                var parts = (request.Path.Value ?? string.Empty).Trim('/').Split('/');
                if (parts.Length < 3 || parts[0] != "api" || parts[1] != "acl" || !request.Headers.Authorization.ToString().Contains("signature=", StringComparison.OrdinalIgnoreCase))
                {
                    await next();
                    return;
                }

                if (!RegistryRoutes.IsAuthorized(request))
                {
                    context.Response.StatusCode = StatusCodes.Status401Unauthorized;
                    return;
                }

                JObject answer = null;
                if (parts.Length == 3 && HttpMethods.IsPost(request.Method))
                {
                    var acl = JObject.Parse(await new StreamReader(request.Body).ReadToEndAsync());
                    var key = Key(parts[2], (string)acl["provider"], (string)acl["identity"]);
                    var version = (acls.TryGetValue(key, out var old) ? (long)old["version"] : 0) + 1;
                    acl["created"] = old?["created"] ?? DateTimeOffset.UtcNow;
                    acl["lastModified"] = DateTimeOffset.UtcNow;
                    acl["version"] = version;
                    acl["eTag"] = $"{acl["provider"]}:{acl["identity"]}:{version}";
                    acl["linkedIdentity"] ??= JValue.CreateNull();
                    acl["permissions"] ??= new JObject();
                    acl["disabled"] ??= false;
                    answer = acls[key] = acl;
                }
                else if (parts.Length == 5 && HttpMethods.IsGet(request.Method))
                {
                    acls.TryGetValue(Key(parts[2], parts[3], parts[4]), out answer);
                }
                else if (parts.Length == 5 && HttpMethods.IsDelete(request.Method) && acls.TryRemove(Key(parts[2], parts[3], parts[4]), out _))
                {
                    context.Response.StatusCode = StatusCodes.Status204NoContent;
                    return;
                }

                if (answer == null)
                {
                    context.Response.StatusCode = StatusCodes.Status404NotFound;
                    return;
                }

                context.Response.ContentType = "application/json";
                await context.Response.WriteAsync(answer.ToString());
            });
        }

        private static string Key(string store, string provider, string identity) =>
            string.Join("/", Uri.UnescapeDataString(store), Uri.UnescapeDataString(provider ?? string.Empty), Uri.UnescapeDataString(identity ?? string.Empty));
    }
}
