// CloudStandIn/Identity: the identity-service route the generic collection handler does not cover.
// The identity client (011 IdentityClient.GetForestDomains) reads a forest's domains as a bare JSON
// array: GET .../forests/{forest}/domains answers the documents stored in that collection (as the
// generic handler keeps them) as an array, from skip, at most take of them. Single domains, users,
// computers and forests are the generic handler's.
// Wired in Program.Build by app.UseIdentity(store), ahead of the generic handler.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CloudStandIn
{
    internal static class IdentityRoutes
    {
        public static void UseIdentity(this WebApplication app, Store store)
        {
            app.Use(async (context, next) =>
            {
                var parts = (context.Request.Path.Value ?? string.Empty).Trim('/').Split('/');
                if (!HttpMethods.IsGet(context.Request.Method) || parts.Length < 3 || parts[^1] != "domains" || parts[^3] != "forests")
                {
                    await next();
                    return;
                }

                var skip = int.TryParse(context.Request.Query["skip"], out var s) ? s : 0;
                var take = int.TryParse(context.Request.Query["take"], out var t) && t > 0 ? t : int.MaxValue;
                JArray domains;
                lock (store.Sync)
                {
                    domains = new JArray((store.Get(string.Join("/", parts)) ?? new List<Entry>()).Skip(skip).Take(take).Select(e => e.Doc));
                }

                context.Response.ContentType = "application/json";
                await context.Response.WriteAsync(domains.ToString(Formatting.None));
            });
        }
    }
}
