// CloudStandIn/Configuration/FeatureRoutes: stand-in for the configuration REST service's feature,
// feature-table and environment-test routes that 019's FeaturesClient, FeatureTableClient and
// EnvTestsRunnerClient call under obrotro/Configuration/api/. Features are kept in memory per app
// and per virtual site (header X-XD-VirtualSiteIdHeader); answers are computed from what callers stored:
//   POST FeatureTable  (multipart part "file" holding {"Features":[{"Id":...,"Enabled":...},...]})
//                      replaces the site's features; anything else is 400
//   GET  FeatureTable  the site's features as such a table, sent as a file
//   GET  Features      {"Features":[...],"NotIdleServices":[...]};  GET Features/{id} one feature, else 404
//   POST Features/$reset  turns every feature of the site off
//   POST Features/$reportServiceNotIdle?serviceName  adds the service to the site's NotIdleServices
//   EnvTests/...       see EnvTestsRoutes
// Calls must carry a CWSAuth service signature (RegistryRoutes.IsAuthorized), else 401.
// Wired in Program.Build by app.UseConfigurationFeatures().
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CloudStandIn
{
    internal static class FeatureRoutes
    {
        private const string BasePath = "obrotro/configuration/api/";

        public static void UseConfigurationFeatures(this WebApplication app)
        {
            var sites = new Dictionary<string, JObject>(StringComparer.OrdinalIgnoreCase);
            var envTests = new EnvTestsRoutes();
            app.Use(async (context, next) =>
            {
                var path = (context.Request.Path.Value ?? string.Empty).Trim('/');
                var at = path.IndexOf(BasePath, StringComparison.OrdinalIgnoreCase);
                var parts = at < 0 ? Array.Empty<string>() : path.Substring(at + BasePath.Length).Split('/');
                if (parts.Length == 0 || !new[] { "Features", "FeatureTable", "EnvTests" }.Contains(parts[0], StringComparer.OrdinalIgnoreCase))
                {
                    await next();
                    return;
                }
                if (!RegistryRoutes.IsAuthorized(context.Request))
                {
                    context.Response.StatusCode = StatusCodes.Status401Unauthorized;
                    return;
                }
                var body = context.Request.HasFormContentType ? await ReadTableAsync(context.Request) : await ReadJsonAsync(context.Request.Body);
                var site = context.Request.Headers["X-XD-VirtualSiteIdHeader"].ToString();
                object result;
                lock (sites)
                {
                    result = parts[0].Equals("EnvTests", StringComparison.OrdinalIgnoreCase)
                        ? envTests.Dispatch(context.Request, parts, body)
                        : Dispatch(context.Request, Site(sites, site), parts, body);
                }
                if (result is int status)
                {
                    context.Response.StatusCode = status;
                    return;
                }
                if (parts[0].Equals("FeatureTable", StringComparison.OrdinalIgnoreCase) && HttpMethods.IsGet(context.Request.Method))
                {
                    context.Response.Headers.ContentDisposition = "attachment; filename=FeatureTable.json";
                }
                context.Response.ContentType = "application/json";
                await context.Response.WriteAsync(JsonConvert.SerializeObject(result));
            });
        }

        private static JObject Site(Dictionary<string, JObject> sites, string site) =>
            sites.TryGetValue(site, out var state) ? state : sites[site] = new JObject { ["Features"] = new JArray(), ["NotIdleServices"] = new JArray() };

        private static object Dispatch(HttpRequest request, JObject site, string[] parts, JToken body)
        {
            var features = (JArray)site["Features"];
            var method = request.Method;
            if (parts.Length == 1 && parts[0].Equals("FeatureTable", StringComparison.OrdinalIgnoreCase))
            {
                if (HttpMethods.IsGet(method))
                {
                    return new JObject { ["Features"] = features };
                }
                if (!(body?["Features"] is JArray imported) || imported.Any(f => !(f is JObject) || string.IsNullOrEmpty((string)f["Id"])))
                {
                    return StatusCodes.Status400BadRequest;
                }
                site["Features"] = imported;
                return true;
            }
            if (parts.Length == 1 && HttpMethods.IsGet(method))
            {
                return site;
            }
            if (parts.Length == 2 && parts[1] == "$reset" && HttpMethods.IsPost(method))
            {
                foreach (var feature in features)
                {
                    feature["Enabled"] = false;
                }
                return true;
            }
            if (parts.Length == 2 && parts[1] == "$reportServiceNotIdle" && HttpMethods.IsPost(method))
            {
                var services = (JArray)site["NotIdleServices"];
                var name = request.Query["serviceName"].ToString();
                if (!services.Values<string>().Contains(name, StringComparer.OrdinalIgnoreCase))
                {
                    services.Add(name);
                }
                return true;
            }
            var found = parts.Length == 2 && HttpMethods.IsGet(method)
                ? features.FirstOrDefault(f => string.Equals((string)f["Id"], Uri.UnescapeDataString(parts[1]), StringComparison.OrdinalIgnoreCase))
                : null;
            return found ?? (object)StatusCodes.Status404NotFound;
        }

        private static async Task<JToken> ReadJsonAsync(Stream stream)
        {
            var text = await new StreamReader(stream).ReadToEndAsync();
            return string.IsNullOrWhiteSpace(text) ? null : JToken.Parse(text);
        }

        /// <summary>The multipart part "file" as JSON, or null when it is missing or no JSON.</summary>
        private static async Task<JToken> ReadTableAsync(HttpRequest request)
        {
            var file = (await request.ReadFormAsync()).Files["file"];
            try
            {
                return file == null ? null : await ReadJsonAsync(file.OpenReadStream());
            }
            catch (JsonReaderException)
            {
                return null;
            }
        }
    }
}
