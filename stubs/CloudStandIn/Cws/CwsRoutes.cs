// CloudStandIn/Cws: the CWS routes the generic collection handler does not cover. CWS creates
// workspaces and subscriptions in batches: a POST of {"Items":[...]} to the collection stores
// each item as one document of that collection (with a new Id unless it has one, and its
// CreatedDate) and answers {"Items":[stored items],"Errors":[]}. Reads, updates and deletes of
// single items (/workspaces/{id}, /subscriptions?workspaceId=...) are the generic handler's.
// Wired in Program.Build by app.UseCws(store), ahead of the generic handler.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CloudStandIn
{
    internal static class CwsRoutes
    {
        private static readonly string[] BatchCollections = { "workspaces", "subscriptions" };

        public static void UseCws(this WebApplication app, Store store)
        {
            app.Use(async (context, next) =>
            {
                var path = context.Request.Path.Value?.Trim('/') ?? string.Empty;
                var last = path.Substring(path.LastIndexOf('/') + 1);
                if (!HttpMethods.IsPost(context.Request.Method) || !BatchCollections.Contains(last, StringComparer.OrdinalIgnoreCase))
                {
                    await next();
                    return;
                }

                // The body is read here and rewound, so a POST that is no batch reaches the
                // generic handler unchanged.
                context.Request.EnableBuffering();
                string text;
                using (var reader = new StreamReader(context.Request.Body, leaveOpen: true))
                {
                    text = await reader.ReadToEndAsync();
                }

                context.Request.Body.Position = 0;
                JObject body;
                try
                {
                    body = string.IsNullOrWhiteSpace(text) ? null : JToken.Parse(text) as JObject;
                }
                catch (JsonReaderException)
                {
                    body = null;
                }

                if (!(body?["Items"] is JArray items))
                {
                    await next();
                    return;
                }

                var stored = new JArray();
                long revision;
                lock (store.Sync)
                {
                    var collection = store.Get(path, true);
                    foreach (var item in items.OfType<JObject>())
                    {
                        var id = item.Value<string>("Id");
                        if (string.IsNullOrEmpty(id))
                        {
                            item["Id"] = id = Guid.NewGuid().ToString();
                        }

                        item["CreatedDate"] = DateTime.UtcNow;
                        collection.RemoveAll(e => string.Equals(e.Key, id, StringComparison.OrdinalIgnoreCase));
                        collection.Add(new Entry { Key = id, Doc = item });
                        stored.Add(item);
                    }

                    revision = ++store.Revision;
                }

                context.Response.Headers["Obrotro-ConsistencyToken"] = revision.ToString(CultureInfo.InvariantCulture);
                context.Response.ContentType = "application/json";
                await context.Response.WriteAsync(new JObject { ["Items"] = stored, ["Errors"] = new JArray() }.ToString(Formatting.None));
            });
        }
    }
}
