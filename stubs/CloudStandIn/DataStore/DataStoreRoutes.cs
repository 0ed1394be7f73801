// CloudStandIn/DataStore: stand-in for the data store REST routes the 071 client
// (Obrotro.RalveVan.Cloud.DataStore.Client) calls. Everything is kept in memory and every answer is
// computed from what callers stored:
//   GET    /api/hkmv/{key}?outputFormat&Limit&Skip&Depth&ValuesToReturn   the key (its Values and
//          Children down to Depth, Skip/Limit children a level); a "*" segment matches any segment
//          and the matching keys come back as the Children of the part before it
//   PUT    /api/hkmv/{key}?IsSymbolicLink&SymlinkTargetKey   sets the key's values (JSON body) or a link
//   PATCH  /api/hkmv/{key}?arrayHandling   merges {Values, Conditions} into a stored key (404 if none);
//          Conditions is a JsonLogic rule over the stored values, 412 when it is false
//   DELETE /api/hkmv/{key}?DeleteEntireKey&Recursive&ValuesToDelete&Conditions
//   ...?OperationScope=Secret[&SecretName]      secrets of a key (GET one/list, PUT text body, DELETE)
//   ...?OperationScope=Attachment[&AttachmentName]  attachments (POST multipart, GET bytes/list, DELETE)
//   POST   /api/hkmv_batch   [{Key, Depth, Limit, Skip, ValuesToReturn}] -> [{..., HttpStatusCode, Result}]
//   GET    /api/ping
//   GET /api/acl?Limit&Skip, GET|DELETE /api/acl/{store}/{identity}, POST /api/acl/{store} {Identity,
//   Type, Permissions}, PATCH /api/acl/{store}/{identity} Category, Permission, Operation (Add, Remove,
//   Replace) and Rules: Permissions[Category][Permission] holds the rules.
// outputFormat: v1 and Hierarchical give the key as a tree {Key, Self (last segment), Parent, HRef,
// Values, Version, ETag, Created, LastModified, SymbolicLinkTarget, Children}; FullKeyName the same with
// Self the full key; ValueOnly the Values alone; KeyValuePairsJToken {key: Values} for the key and the
// keys below it that were returned. Keys ignore case. A path through a symbolic link reads its target.
// Every call must carry the 071 client's service-key header, Authorization: CWSAuth Service="TOKEN",
// and X-XD-SignedUrl naming the request's own URL; TOKEN is checked by the CCAuth stand-in's
// CCAuthHandle against the service's public key that the trust routes serve (401 otherwise). Errors
// carry the data store's error body {Message, ErrorType, ExceptionType, ExceptionMessage}.
// Wired in Program.Build by app.UseDataStore().
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using JsonLogic.Net;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Extensions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CloudStandIn
{
    internal static class DataStoreRoutes
    {
        private const string KeyRoute = "/api/hkmv/";

        public static void UseDataStore(this WebApplication app)
        {
            var store = new DataStore();
            app.Use(async (context, next) =>
            {
                var path = context.Request.Path.Value ?? string.Empty;
                var isKey = path.StartsWith(KeyRoute, StringComparison.OrdinalIgnoreCase);
                var isAcl = path.Equals("/api/acl", StringComparison.OrdinalIgnoreCase) || path.StartsWith("/api/acl/", StringComparison.OrdinalIgnoreCase);
                var isBatch = path.Equals("/api/hkmv_batch", StringComparison.OrdinalIgnoreCase);
                if (!isKey && !isAcl && !isBatch && !path.Equals("/api/ping", StringComparison.OrdinalIgnoreCase))
                {
                    await next();
                    return;
                }

                if (!await DataStoreAuth.IsAuthorizedAsync(context.Request))
                {
                    await Answer(context, DataStore.Error(StatusCodes.Status401Unauthorized, "Unauthorized", "The request carries no valid service key for its URL."));
                    return;
                }

                var request = await DataStoreRequest.ReadAsync(context.Request);
                var answer = isKey ? store.Key(request, Uri.UnescapeDataString(path.Substring(KeyRoute.Length)))
                    : isAcl ? store.Acl(request, path.Substring("/api/acl".Length).Trim('/'))
                    : isBatch ? store.Batch(request)
                    : new Answer(StatusCodes.Status200OK, true);
                await Answer(context, answer);
            });
        }

        private static async Task Answer(HttpContext context, Answer answer)
        {
            context.Response.StatusCode = answer.Status;
            if (answer.Bytes != null)
            {
                context.Response.ContentType = "application/octet-stream";
                await context.Response.Body.WriteAsync(answer.Bytes);
                return;
            }

            context.Response.ContentType = "application/json";
            await context.Response.WriteAsync(JsonConvert.SerializeObject(answer.Body));
        }
    }

    /// <summary>A status and a JSON body, or raw bytes for an attachment download.</summary>
    internal sealed class Answer
    {
        public Answer(int status, object body, byte[] bytes = null)
        {
            Status = status;
            Body = body;
            Bytes = bytes;
        }

        public int Status { get; }
        public object Body { get; }
        public byte[] Bytes { get; }
    }

    /// <summary>What a data store call sent: method, query and form values, body text and uploaded file.</summary>
    internal sealed class DataStoreRequest
    {
        public string Method;
        public Dictionary<string, string[]> Values = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase);
        public string Text;
        public byte[] File;

        public static async Task<DataStoreRequest> ReadAsync(HttpRequest http)
        {
            var request = new DataStoreRequest { Method = http.Method.ToUpperInvariant() };
            foreach (var pair in http.Query)
            {
                request.Values[pair.Key] = pair.Value.ToArray();
            }

            if (http.HasFormContentType)
            {
                var form = await http.ReadFormAsync();
                foreach (var pair in form)
                {
                    request.Values[pair.Key] = pair.Value.ToArray();
                }

                if (form.Files.Count > 0)
                {
                    using var buffer = new MemoryStream();
                    await form.Files[0].CopyToAsync(buffer);
                    request.File = buffer.ToArray();
                }

                return request;
            }

            using var reader = new StreamReader(http.Body);
            request.Text = await reader.ReadToEndAsync();
            return request;
        }

        public string Get(string name) => Values.TryGetValue(name, out var v) && v.Length > 0 ? v[0] : null;

        public string[] All(string name) => Values.TryGetValue(name, out var v) ? v : null;

        public bool Flag(string name) => bool.TryParse(Get(name), out var b) && b;

        public int Number(string name, int otherwise) => int.TryParse(Get(name), NumberStyles.Integer, CultureInfo.InvariantCulture, out var n) ? n : otherwise;

        public JToken Json() => string.IsNullOrWhiteSpace(Text) ? null : JToken.Parse(Text);
    }

    /// <summary>The keys, their secrets and attachments, and the ACLs, in memory.</summary>
    internal sealed class DataStore
    {
        private sealed class Node
        {
            public string Key;
            public JToken Values;
            public string Link;
            public long Version;
            public DateTime Created;
            public DateTime LastModified;
            public readonly Dictionary<string, JObject> Secrets = new Dictionary<string, JObject>(StringComparer.OrdinalIgnoreCase);
            public readonly Dictionary<string, (byte[] Data, DateTime When)> Attachments = new Dictionary<string, (byte[], DateTime)>(StringComparer.OrdinalIgnoreCase);
        }

        private readonly object _sync = new object();
        private readonly Dictionary<string, Node> _nodes = new Dictionary<string, Node>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, JObject> _acls = new Dictionary<string, JObject>(StringComparer.OrdinalIgnoreCase);

        public static Answer Error(int status, string type, string message, string exceptionType = null) =>
            new Answer(status, new JObject { ["Message"] = message, ["ErrorType"] = type, ["ExceptionType"] = exceptionType, ["ExceptionMessage"] = message });

        private static Answer NotFound(string what) => Error(StatusCodes.Status404NotFound, "NotFound", what + " was not found.");

        // ----- keys -----

        public Answer Key(DataStoreRequest request, string key)
        {
            key = key.Trim('/');
            lock (_sync)
            {
                try
                {
                    switch (request.Get("OperationScope")?.ToLowerInvariant())
                    {
                        case "secret":
                            return Secret(request, Resolve(key));
                        case "attachment":
                            return Attachment(request, Resolve(key));
                    }

                    return request.Method switch
                    {
                        "GET" => Read(key, request.Get("outputFormat"), request.Number("Depth", 1), request.Number("Skip", 0), request.Number("Limit", 100), request.All("ValuesToReturn")),
                        "PUT" => Set(request, key),
                        "PATCH" => Patch(request, Resolve(key)),
                        "DELETE" => Delete(request, Resolve(key)),
                        _ => Error(StatusCodes.Status405MethodNotAllowed, "MethodNotAllowed", request.Method + " is not served on keys."),
                    };
                }
                catch (JsonException e)
                {
                    return Error(StatusCodes.Status400BadRequest, "BadRequest", e.Message);
                }
            }
        }

        private Answer Read(string key, string format, int depth, int skip, int limit, string[] valuesToReturn)
        {
            var star = key.Split('/').ToList().FindIndex(s => s.Contains('*'));
            if (star >= 0)
            {
                // The keys that match the pattern are the children of the part before the "*".
                var pattern = new Regex("^" + Regex.Escape(key).Replace(@"\*", ".*") + "$", RegexOptions.IgnoreCase);
                var root = string.Join("/", key.Split('/').Take(star));
                var matches = AllKeys().Where(k => pattern.IsMatch(k)).OrderBy(k => k, StringComparer.OrdinalIgnoreCase).Skip(skip).Take(limit);
                var tree = Render(root, 0, 0, 0, format);
                tree["Children"] = new JArray(matches.Select(k => Render(k, depth, 0, limit, format)));
                return Format(tree, format);
            }

            var path = Resolve(key);
            if (!Exists(path))
            {
                return NotFound("Key " + key);
            }

            var node = Render(path, depth, skip, limit, format);
            if (valuesToReturn != null && node["Values"] is JObject values)
            {
                node["Values"] = new JObject(values.Properties().Where(p => valuesToReturn.Contains(p.Name, StringComparer.OrdinalIgnoreCase)));
            }

            if (!path.Equals(key, StringComparison.OrdinalIgnoreCase))
            {
                node["Key"] = key;
            }

            return Format(node, format);
        }

        private Answer Set(DataStoreRequest request, string key)
        {
            if (key.Length == 0)
            {
                return Error(StatusCodes.Status400BadRequest, "BadRequest", "A key is needed.");
            }

            var node = Write(request.Flag("IsSymbolicLink") ? key : Resolve(key));
            if (request.Flag("IsSymbolicLink"))
            {
                node.Link = request.Get("SymlinkTargetKey")?.Trim('/');
                node.Values = null;
            }
            else
            {
                node.Link = null;
                node.Values = request.Json();
            }

            return Format(Render(node.Key, 0, 0, 0, request.Get("outputFormat")), request.Get("outputFormat"));
        }

        private Answer Patch(DataStoreRequest request, string key)
        {
            if (!_nodes.TryGetValue(key, out var node) || node.Link != null)
            {
                return NotFound("Key " + key);
            }

            var patch = request.Json() as JObject;
            var failed = CheckConditions((string)patch?["Conditions"], node);
            if (failed != null)
            {
                return failed;
            }

            var values = patch?["Values"];
            var handling = Enum.TryParse<MergeArrayHandling>(request.Get("arrayHandling"), true, out var h) ? h : MergeArrayHandling.Merge;
            if (node.Values is JObject current && values is JObject)
            {
                current.Merge(values, new JsonMergeSettings { MergeArrayHandling = handling });
            }
            else
            {
                node.Values = values;
            }

            Write(key);
            return Format(Render(key, 0, 0, 0, request.Get("outputFormat")), request.Get("outputFormat"));
        }

        private Answer Delete(DataStoreRequest request, string key)
        {
            var format = request.Get("outputFormat");
            if (!request.Flag("DeleteEntireKey"))
            {
                if (!_nodes.TryGetValue(key, out var node))
                {
                    return NotFound("Key " + key);
                }

                var failed = CheckConditions(request.Get("Conditions"), node);
                if (failed != null)
                {
                    return failed;
                }

                var names = request.All("ValuesToDelete");
                if (names == null || !(node.Values is JObject values))
                {
                    node.Values = null;
                }
                else
                {
                    values.Properties().Where(p => names.Contains(p.Name, StringComparer.OrdinalIgnoreCase)).ToList().ForEach(p => p.Remove());
                }

                Write(key);
                return Format(Render(key, 0, 0, 0, format), format);
            }

            if (!Exists(key))
            {
                return NotFound("Key " + key);
            }

            var below = _nodes.Keys.Where(k => k.StartsWith(key + "/", StringComparison.OrdinalIgnoreCase)).ToList();
            if (below.Count > 0 && !request.Flag("Recursive"))
            {
                return Error(StatusCodes.Status409Conflict, "Conflict", $"Key {key} has child keys; delete it recursively.");
            }

            var removed = Render(key, 0, 0, 0, format);
            below.Add(key);
            below.ForEach(k => _nodes.Remove(k));
            return Format(removed, format);
        }

        /// <summary>Null when the JsonLogic rule holds for the node's values (or there is none), else the 412 answer.</summary>
        private static Answer CheckConditions(string conditions, Node node)
        {
            if (string.IsNullOrWhiteSpace(conditions))
            {
                return null;
            }

            var data = node.Values ?? new JObject();
            var result = new JsonLogicEvaluator(EvaluateOperators.Default).Apply(JToken.Parse(conditions), data);
            return result.IsTruthy()
                ? null
                : Error(StatusCodes.Status412PreconditionFailed, "PreconditionFailed", $"The conditions do not hold for key {node.Key}.", "DocumentUpdatePreConditionFailedException");
        }

        // ----- secrets and attachments -----

        private Answer Secret(DataStoreRequest request, string key)
        {
            var name = request.Get("SecretName");
            _nodes.TryGetValue(key, out var node);
            switch (request.Method)
            {
                case "GET" when name == null:
                    return new Answer(StatusCodes.Status200OK, new JArray((node?.Secrets.Values ?? Enumerable.Empty<JObject>()).Skip(request.Number("Skip", 0)).Take(request.Number("Limit", 100))));
                case "GET":
                    return node != null && node.Secrets.TryGetValue(name, out var secret) ? new Answer(StatusCodes.Status200OK, secret) : NotFound("Secret " + name);
                case "PUT" when !string.IsNullOrEmpty(name):
                    node = node ?? Write(key);
                    var now = DateTime.UtcNow;
                    var version = node.Secrets.TryGetValue(name, out var old) ? (long)old["Version"] + 1 : 1;
                    var stored = new JObject
                    {
                        ["Name"] = name, ["Value"] = request.Text, ["Created"] = old?["Created"] ?? now, ["LastModified"] = now,
                        ["ExpiresAt"] = null, ["Version"] = version, ["ETag"] = Hash(request.Text),
                    };
                    node.Secrets[name] = stored;
                    return new Answer(StatusCodes.Status200OK, stored);
                case "DELETE":
                    return node != null && name != null && node.Secrets.Remove(name, out var removed) ? new Answer(StatusCodes.Status200OK, removed) : NotFound("Secret " + name);
                default:
                    return Error(StatusCodes.Status400BadRequest, "BadRequest", "A secret call needs a SecretName.");
            }
        }

        private Answer Attachment(DataStoreRequest request, string key)
        {
            var name = request.Get("AttachmentName");
            _nodes.TryGetValue(key, out var node);
            JArray List() => new JArray((node?.Attachments ?? new Dictionary<string, (byte[], DateTime)>()).Select(a => Describe(a.Key, a.Value.Data, a.Value.When)));
            switch (request.Method)
            {
                case "GET" when name == null:
                    return new Answer(StatusCodes.Status200OK, List());
                case "GET":
                    return node != null && node.Attachments.TryGetValue(name, out var found) ? new Answer(StatusCodes.Status200OK, null, found.Data) : NotFound("Attachment " + name);
                case "POST" when !string.IsNullOrEmpty(name) && request.File != null:
                    node = node ?? Write(key);
                    node.Attachments[name] = (request.File, DateTime.UtcNow);
                    return new Answer(StatusCodes.Status200OK, Describe(name, request.File, node.Attachments[name].When));
                case "DELETE":
                    return node != null && name != null && node.Attachments.Remove(name) ? new Answer(StatusCodes.Status200OK, List()) : NotFound("Attachment " + name);
                default:
                    return Error(StatusCodes.Status400BadRequest, "BadRequest", "An attachment upload needs an AttachmentName and a file.");
            }
        }

        private static JObject Describe(string name, byte[] data, DateTime when) =>
            new JObject { ["Name"] = name, ["Size"] = data.Length, ["LastModified"] = when, ["ETag"] = Hash(Convert.ToBase64String(data)) };

        // ----- batch -----

        public Answer Batch(DataStoreRequest request)
        {
            if (!(request.Json() is JArray queries))
            {
                return Error(StatusCodes.Status400BadRequest, "BadRequest", "The batch body is a list of queries.");
            }

            var format = request.Get("outputFormat");
            var results = new JArray();
            foreach (var query in queries.OfType<JObject>())
            {
                var key = ((string)query["Key"] ?? string.Empty).Trim('/');
                Answer answer;
                lock (_sync)
                {
                    answer = Read(key, format, (int?)query["Depth"] ?? int.MaxValue, (int?)query["Skip"] ?? 0, (int?)query["Limit"] ?? int.MaxValue, query["ValuesToReturn"]?.Type == JTokenType.Array ? query["ValuesToReturn"].Values<string>().ToArray() : null);
                }

                var result = (JObject)query.DeepClone();
                result["HttpStatusCode"] = answer.Status;
                result["Result"] = answer.Status == StatusCodes.Status200OK ? JToken.FromObject(answer.Body) : null;
                results.Add(result);
            }

            return new Answer(StatusCodes.Status200OK, results);
        }

        // ----- ACLs -----

        public Answer Acl(DataStoreRequest request, string path)
        {
            var parts = path.Length == 0 ? Array.Empty<string>() : path.Split('/');
            lock (_sync)
            {
                switch (request.Method)
                {
                    case "GET" when parts.Length == 0:
                        return new Answer(StatusCodes.Status200OK, new JArray(_acls.OrderBy(a => a.Key, StringComparer.OrdinalIgnoreCase).Select(a => a.Value).Skip(request.Number("Skip", 0)).Take(request.Number("Limit", 100))));
                    case "POST" when parts.Length == 1:
                        var body = request.Json() as JObject;
                        var identity = (string)body?["Identity"];
                        if (string.IsNullOrEmpty(identity))
                        {
                            return Error(StatusCodes.Status400BadRequest, "BadRequest", "An ACL needs an Identity.");
                        }

                        _acls.TryGetValue(parts[0] + "/" + identity, out var old);
                        var now = DateTime.UtcNow;
                        var acl = new JObject
                        {
                            ["Identity"] = identity, ["LinkedIdentity"] = null, ["Type"] = body["Type"], ["Permissions"] = body["Permissions"] ?? new JObject(),
                            ["Created"] = old?["Created"] ?? now, ["LastModified"] = now, ["Version"] = ((long?)old?["Version"] ?? 0) + 1,
                        };
                        acl["ETag"] = Hash(acl["Permissions"].ToString(Formatting.None));
                        return new Answer(StatusCodes.Status200OK, _acls[parts[0] + "/" + identity] = acl);
                }

                if (parts.Length != 2)
                {
                    return NotFound("ACL " + path);
                }

                if (!_acls.TryGetValue(path, out var found))
                {
                    return NotFound("ACL " + path);
                }

                switch (request.Method)
                {
                    case "GET":
                        return new Answer(StatusCodes.Status200OK, found);
                    case "DELETE":
                        _acls.Remove(path);
                        return new Answer(StatusCodes.Status200OK, found);
                    case "PATCH":
                        return PatchAcl(request, found);
                    default:
                        return Error(StatusCodes.Status405MethodNotAllowed, "MethodNotAllowed", request.Method + " is not served on ACLs.");
                }
            }
        }

        private static Answer PatchAcl(DataStoreRequest request, JObject acl)
        {
            var category = request.Get("Category");
            var permission = request.Get("Permission");
            var operation = request.Get("Operation");
            if (string.IsNullOrEmpty(category) || string.IsNullOrEmpty(permission) || !new[] { "Add", "Remove", "Replace" }.Contains(operation, StringComparer.OrdinalIgnoreCase))
            {
                return Error(StatusCodes.Status400BadRequest, "BadRequest", "An ACL patch needs a Category, a Permission and an Operation (Add, Remove, Replace).");
            }

            var permissions = acl["Permissions"] as JObject ?? (JObject)(acl["Permissions"] = new JObject());
            var rulesOf = permissions[category] as JObject ?? (JObject)(permissions[category] = new JObject());
            var current = (rulesOf[permission] as JArray)?.Values<string>().ToList() ?? new List<string>();
            var rules = request.All("Rules") ?? Array.Empty<string>();
            current = operation.ToLowerInvariant() switch
            {
                "add" => current.Concat(rules).Distinct(StringComparer.OrdinalIgnoreCase).ToList(),
                "remove" => current.Where(r => !rules.Contains(r, StringComparer.OrdinalIgnoreCase)).ToList(),
                _ => rules.ToList(),
            };
            rulesOf[permission] = new JArray(current);
            acl["LastModified"] = DateTime.UtcNow;
            acl["Version"] = (long)acl["Version"] + 1;
            acl["ETag"] = Hash(permissions.ToString(Formatting.None));
            return new Answer(StatusCodes.Status200OK, acl);
        }

        // ----- the key tree -----

        /// <summary>The stored keys and every key above them (a key with keys below it exists).</summary>
        private IEnumerable<string> AllKeys() =>
            _nodes.Keys.SelectMany(k => Enumerable.Range(1, k.Count(c => c == '/') + 1).Select(n => string.Join("/", k.Split('/').Take(n)))).Distinct(StringComparer.OrdinalIgnoreCase);

        private bool Exists(string key) => key.Length == 0 || _nodes.ContainsKey(key) || _nodes.Keys.Any(k => k.StartsWith(key + "/", StringComparison.OrdinalIgnoreCase));

        /// <summary>The key with every symbolic link on its way replaced by the link's target.</summary>
        private string Resolve(string key)
        {
            var parts = key.Split('/');
            for (var i = 1; i <= parts.Length; i++)
            {
                var prefix = string.Join("/", parts.Take(i));
                if (_nodes.TryGetValue(prefix, out var node) && node.Link != null && i < parts.Length)
                {
                    return Resolve(node.Link + "/" + string.Join("/", parts.Skip(i)));
                }
            }

            return key;
        }

        private Node Write(string key)
        {
            if (!_nodes.TryGetValue(key, out var node))
            {
                _nodes[key] = node = new Node { Key = key, Created = DateTime.UtcNow };
            }

            node.Version++;
            node.LastModified = DateTime.UtcNow;
            return node;
        }

        /// <summary>The key with its children down to depth (skip/limit a level); a link shows its target's values.</summary>
        private JObject Render(string key, int depth, int skip, int limit, string format)
        {
            _nodes.TryGetValue(key, out var node);
            var target = node?.Link != null && _nodes.TryGetValue(Resolve(node.Link), out var t) ? t : node;
            var slash = key.LastIndexOf('/');
            var values = target?.Values?.DeepClone();
            var result = new JObject
            {
                ["Key"] = key,
                ["Self"] = string.Equals(format, "FullKeyName", StringComparison.OrdinalIgnoreCase) ? key : key.Substring(slash + 1),
                ["Parent"] = slash < 0 ? string.Empty : key.Substring(0, slash),
                ["HRef"] = "/api/hkmv/" + key,
                ["Values"] = values,
                ["Version"] = node?.Version ?? 0,
                ["ETag"] = values == null ? null : Hash(values.ToString(Formatting.None)),
                ["Created"] = node?.Created ?? DateTime.MinValue,
                ["LastModified"] = node?.LastModified ?? DateTime.MinValue,
                ["SymbolicLinkTarget"] = node?.Link,
                ["Children"] = new JArray(),
            };
            if (depth > 0 && node?.Link == null)
            {
                var prefix = key.Length == 0 ? string.Empty : key + "/";
                var children = AllKeys()
                    .Where(k => k.StartsWith(prefix, StringComparison.OrdinalIgnoreCase) && k.Length > prefix.Length && k.IndexOf('/', prefix.Length) < 0)
                    .OrderBy(k => k, StringComparer.OrdinalIgnoreCase)
                    .Skip(skip)
                    .Take(limit);
                result["Children"] = new JArray(children.Select(k => Render(k, depth - 1, 0, limit, format)));
            }

            return result;
        }

        private static Answer Format(JObject tree, string format)
        {
            switch (format?.ToLowerInvariant())
            {
                case "valueonly":
                    return new Answer(StatusCodes.Status200OK, tree["Values"]);
                case "keyvaluepairsjtoken":
                    var pairs = new JObject();
                    void Add(JObject node)
                    {
                        pairs[(string)node["Key"]] = node["Values"];
                        foreach (var child in node["Children"].OfType<JObject>())
                        {
                            Add(child);
                        }
                    }

                    Add(tree);
                    return new Answer(StatusCodes.Status200OK, pairs);
                default:
                    return new Answer(StatusCodes.Status200OK, tree);
            }
        }

        private static string Hash(string text) => Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(text ?? string.Empty)), 0, 8);
    }
}
