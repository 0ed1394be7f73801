// CloudStandIn/Configuration/EnvTestsRoutes: plain stand-in for the environment tests that 019's
// EnvTestsRunnerClient runs through the configuration REST service (FeatureRoutes routes the calls
// here). The real tests check other machines; here no machine is checked: a run answers, for each
// component of the context it was sent ({"Components":[...]}), that the test completed on it.
//   GET  EnvTests                        the published inventory below
//   POST EnvTests/$related?scope&scopeContext  (body: {"ObjectType":...}) the tests for that type
//   POST EnvTests/{testId}/$run          the results;  POST EnvTests/{testId}/$runAsync  a run id
//   GET  EnvTests/Async/{id}/Status      "Completed" for a run started here, else "NotFound"
//   GET  EnvTests/Async/{id}/Results     that run's results, else 404
//   POST EnvTests/{testId}/Messages/{messageId}?cultureName  (body: replacements) the message text
// An unknown test or message is 404.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json.Linq;

namespace CloudStandIn
{
    /// <summary>The published tests and the asynchronous runs of one app.</summary>
    internal sealed class EnvTestsRoutes
    {
        private static readonly JArray Inventory = JArray.Parse(@"[
            { ""Id"": ""MachineConnectivity"", ""Name"": ""Machine connectivity"", ""ObjectTypes"": [ ""Machine"" ],
              ""Messages"": { ""Unreachable"": ""The machine {0} could not be reached."" } },
            { ""Id"": ""HypervisorConnection"", ""Name"": ""Hypervisor connection"", ""ObjectTypes"": [ ""HypervisorConnection"" ],
              ""Messages"": { ""CredentialsRejected"": ""The hypervisor {0} rejected the credentials of {1}."" } },
            { ""Id"": ""SiteDatabase"", ""Name"": ""Site database"", ""ObjectTypes"": [ ""Site"" ],
              ""Messages"": { ""NoConnection"": ""The database {0} could not be opened."" } }
        ]");

        private readonly Dictionary<Guid, JArray> _runs = new Dictionary<Guid, JArray>();

        public object Dispatch(HttpRequest request, string[] parts, JToken body)
        {
            var method = request.Method;
            if (parts.Length == 1 && HttpMethods.IsGet(method))
            {
                return Inventory;
            }
            if (parts.Length == 2 && parts[1] == "$related" && HttpMethods.IsPost(method))
            {
                var type = (string)body?["ObjectType"];
                return new JArray(Inventory.Where(t => t["ObjectTypes"].Values<string>().Contains(type, StringComparer.OrdinalIgnoreCase)).Select(t => new JObject
                {
                    ["ObjectId"] = body, ["Scope"] = request.Query["scope"].ToString(), ["ScopeContext"] = request.Query["scopeContext"].ToString(), ["Test"] = t,
                }));
            }
            if (parts.Length == 4 && parts[1] == "Async" && HttpMethods.IsGet(method) && Guid.TryParse(parts[2], out var runId))
            {
                return parts[3] == "Status" ? (_runs.ContainsKey(runId) ? "Completed" : "NotFound") : _runs.TryGetValue(runId, out var kept) ? kept : StatusCodes.Status404NotFound;
            }
            var test = Inventory.FirstOrDefault(t => string.Equals((string)t["Id"], Uri.UnescapeDataString(parts[1]), StringComparison.OrdinalIgnoreCase));
            if (test == null || !HttpMethods.IsPost(method))
            {
                return StatusCodes.Status404NotFound;
            }
            if (parts.Length == 3 && (parts[2] == "$run" || parts[2] == "$runAsync"))
            {
                var results = new JArray(((body?["Components"] as JArray) ?? new JArray()).Select((c, i) => new JObject
                {
                    ["TestId"] = test["Id"], ["ComponentIndex"] = i, ["Component"] = c, ["Status"] = "Completed",
                }));
                if (parts[2] == "$run")
                {
                    return results;
                }
                var id = Guid.NewGuid();
                _runs[id] = results;
                return id;
            }
            var text = parts.Length == 4 && parts[2] == "Messages" ? (string)test["Messages"][Uri.UnescapeDataString(parts[3])] : null;
            return text == null
                ? StatusCodes.Status404NotFound
                : string.Format(CultureInfo.InvariantCulture, text, ((body as JArray) ?? new JArray()).Select(r => (object)r.ToString()).ToArray());
        }
    }
}
