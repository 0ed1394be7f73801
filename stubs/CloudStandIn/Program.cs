// CloudStandIn: a stand-in for the cloud REST services the client libraries call (administrators,
// directory, identity, policy sets, system log, CWS, configuration REST). It keeps in memory what
// callers send, at the paths they use, and answers from that: POST adds to a collection, GET lists
// it (filtered by the query, paged with continuation tokens) or returns one item, PUT updates,
// DELETE removes. A query value naming a member of 006's filter enums (type, providerType) matches
// the number the enum is stored as. An unknown path is 404, but for a collection (a plural word that
// is no item of a stored collection), which is an empty page. The few operations whose answer is
// computed from stored data are handled below: system log records, policy-set queries, directory
// queries and ping.
// Start: dotnet run --project stubs/CloudStandIn -- --port 5080   (listens on 127.0.0.1 only)
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Obrotro.CloudServices.Administrators.Client.Models;
using Obrotro.CloudServices.SystemLog.ApiModels;
using Obrotro.CloudServices.SystemLog.ApiModels.Request;

namespace CloudStandIn
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            Build(ParsePort(args)).Run();
        }

        /// <summary>The port after "--port", else the first number given, else 5080.</summary>
        public static int ParsePort(string[] args)
        {
            var at = Array.IndexOf(args, "--port");
            var text = at >= 0 && at + 1 < args.Length ? args[at + 1] : args.FirstOrDefault(a => int.TryParse(a, out _));
            return int.TryParse(text, out var port) ? port : 5080;
        }

        public static WebApplication Build(int port)
        {
            var builder = WebApplication.CreateBuilder();
            builder.WebHost.UseUrls($"http://127.0.0.1:{port}");
            builder.Logging.ClearProviders();
            var app = builder.Build();
            var store = new Store();
            app.UseCws(store);
            app.UseIdentity(store);
            app.UseTrust(store);
            app.UseStores();
            app.UseConfiguration();
            app.UseConfigurationFeatures();
            app.UseAclStore();
            app.UseDataStore();
            app.UseDelegatedAdministration(store);
            app.Run(context => new Handler(store, context).HandleAsync());
            return app;
        }
    }

    /// <summary>A stored document and the key it is stored under.</summary>
    internal sealed class Entry
    {
        public string Key;
        public JObject Doc;
    }

    /// <summary>Collections of documents by path (case-insensitive) and a revision per write.</summary>
    internal sealed class Store
    {
        public readonly object Sync = new object();
        public long Revision;
        private readonly Dictionary<string, List<Entry>> _collections = new Dictionary<string, List<Entry>>(StringComparer.OrdinalIgnoreCase);

        public List<Entry> Get(string path, bool create = false)
        {
            if (!_collections.TryGetValue(path, out var list) && create)
            {
                _collections[path] = list = new List<Entry>();
            }

            return list;
        }

        /// <summary>The documents of every collection whose last path segment is the name.</summary>
        public IEnumerable<JObject> Collections(string name) =>
            _collections.Where(c => c.Key.Equals(name, StringComparison.OrdinalIgnoreCase) || c.Key.EndsWith("/" + name, StringComparison.OrdinalIgnoreCase)).SelectMany(c => c.Value).Select(e => e.Doc);
    }

    internal sealed class Handler
    {
        private static readonly string[] KeyFields = { "Id", "UserId", "UcOid", "RecordId", "ClientId" };
        private static readonly string[] TakeNames = { "take", "limit", "maxItemCount" };
        private static readonly string[] TokenNames = { "continuationToken", "requestContinuation", "next" };

        /// <summary>Query filters whose value is a name of the client's enum (006), matched against the number stored.</summary>
        private static readonly Dictionary<string, Type> EnumFilters = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase)
        {
            ["type"] = typeof(AdministratorTypeFilter),
            ["providerType"] = typeof(AdministratorProviderTypeFilter),
        };
        private const string TokenHeader = "X-CC-ContinuationToken";

        private readonly Store _store;
        private readonly HttpContext _context;
        private readonly string _path;
        private JToken _body;

        public Handler(Store store, HttpContext context)
        {
            _store = store;
            _context = context;
            _path = context.Request.Path.Value?.Trim('/') ?? string.Empty;
        }

        private string Last => _path.Substring(_path.LastIndexOf('/') + 1);

        private static string Parent(string path) => path.LastIndexOf('/') < 0 ? string.Empty : path.Substring(0, path.LastIndexOf('/'));

        private static string LastOf(string path) => path.Substring(path.LastIndexOf('/') + 1);

        private string Query(string name) => _context.Request.Query.TryGetValue(name, out var v) ? v.ToString() : null;

        public async Task HandleAsync()
        {
            using (var reader = new StreamReader(_context.Request.Body))
            {
                var text = await reader.ReadToEndAsync();
                _body = string.IsNullOrWhiteSpace(text) ? null : JToken.Parse(text);
            }

            object result;
            lock (_store.Sync)
            {
                result = Dispatch();
            }

            if (result is int status)
            {
                _context.Response.StatusCode = status;
                return;
            }

            _context.Response.Headers["Obrotro-ConsistencyToken"] = _store.Revision.ToString(CultureInfo.InvariantCulture);
            _context.Response.ContentType = "application/json";
            await _context.Response.WriteAsync(JsonConvert.SerializeObject(result));
        }

        /// <summary>Returns the body to send, or an int status code for an empty answer.</summary>
        private object Dispatch()
        {
            var method = _context.Request.Method.ToUpperInvariant();
            var last2 = LastOf(Parent(_path)) + "/" + Last;
            switch (method)
            {
                case "GET" when Last.Equals("ping", StringComparison.OrdinalIgnoreCase):
                    return true;
                case "GET" when Last.Equals("records", StringComparison.OrdinalIgnoreCase):
                    return ListRecords();
                case "POST" when Last.Equals("records", StringComparison.OrdinalIgnoreCase):
                    return CreateRecord();
                case "POST" when LastOf(Parent(_path)).Equals("records", StringComparison.OrdinalIgnoreCase):
                    return GetRecord();
                case "POST" when last2.Equals("policySets/query", StringComparison.OrdinalIgnoreCase):
                    return QueryPolicySets();
                case "POST" when last2.Equals("users/query", StringComparison.OrdinalIgnoreCase) || last2.Equals("objects/query", StringComparison.OrdinalIgnoreCase):
                    return QueryDirectory(last2.StartsWith("objects", StringComparison.OrdinalIgnoreCase));
                case "POST" when last2.Equals("groups/users", StringComparison.OrdinalIgnoreCase):
                    return UsersOfGroups();
                case "POST" when last2.Equals("users/status", StringComparison.OrdinalIgnoreCase):
                    return UserStatus();
                case "GET":
                    return Get();
                case "POST":
                    return Post();
                case "PUT":
                    return Put();
                case "DELETE":
                    return Delete();
                default:
                    return StatusCodes.Status405MethodNotAllowed;
            }
        }

        // ----- generic collections -----

        private object Get()
        {
            var path = Last.StartsWith("$") ? Parent(_path) : _path;
            var list = _store.Get(path);
            var id = Query("id");
            if (list != null && id == null)
            {
                return Page(Filter(list.Select(e => e.Doc)));
            }

            if (id != null)
            {
                return Find(list, id)?.Doc ?? (object)StatusCodes.Status404NotFound;
            }

            var found = Find(_store.Get(Parent(path)), LastOf(path));
            if (found != null)
            {
                return found.Doc;
            }

            // A singular path ("administrator?ucOid=x") reads one item of its plural collection.
            var plural = _store.Get(path + "s");
            if (plural != null)
            {
                return Filter(plural.Select(e => e.Doc)).FirstOrDefault() ?? (object)StatusCodes.Status404NotFound;
            }

            return IsCollection(path) ? Page(Enumerable.Empty<JObject>()) : StatusCodes.Status404NotFound;
        }

        private object Post()
        {
            if (Last.Equals("$create", StringComparison.OrdinalIgnoreCase))
            {
                return Add(Parent(_path), _body as JObject);
            }

            if (Last.Equals("$delete", StringComparison.OrdinalIgnoreCase) || Last.Equals("DeleteMultiple", StringComparison.OrdinalIgnoreCase))
            {
                return DeleteListed(Parent(_path));
            }

            if (Last.StartsWith("$"))
            {
                return StatusCodes.Status404NotFound;
            }

            if (_body is JArray array)
            {
                return new JArray(array.OfType<JObject>().Select(doc => Add(_path, doc)));
            }

            return _body is JObject ? Add(_path, (JObject)_body) : StatusCodes.Status400BadRequest;
        }

        private object Put()
        {
            if (!(_body is JObject doc))
            {
                return StatusCodes.Status404NotFound;
            }

            var path = Query("id") != null ? _path + "/" + Query("id") : _path;
            if (_store.Get(path) != null || KeyOf(doc) != null && IsWord(LastOf(path)))
            {
                return Add(path, doc);
            }

            var collection = _store.Get(Parent(path), true);
            var found = Find(collection, LastOf(path));
            _store.Revision++;
            if (found == null)
            {
                collection.Add(new Entry { Key = LastOf(path), Doc = doc });
                return doc;
            }

            found.Doc.Merge(doc, new JsonMergeSettings { MergeArrayHandling = MergeArrayHandling.Replace, MergeNullValueHandling = MergeNullValueHandling.Ignore });
            return found.Doc;
        }

        private object Delete()
        {
            var list = _store.Get(_path);
            if (list != null && Query("id") == null)
            {
                // A body names the fields of the items to remove; without one the collection empties.
                var removed = _body is JObject filter
                    ? list.RemoveAll(e => filter.Properties().All(p => JToken.DeepEquals(Field(e.Doc, p.Name), p.Value)))
                    : list.RemoveAll(e => true);
                _store.Revision++;
                return removed > 0 ? true : (object)StatusCodes.Status404NotFound;
            }

            var path = Query("id") != null ? _path + "/" + Query("id") : _path;
            var collection = _store.Get(Parent(path));
            var found = Find(collection, LastOf(path));
            if (found == null)
            {
                return StatusCodes.Status404NotFound;
            }

            collection.Remove(found);
            _store.Revision++;
            return true;
        }

        private JObject Add(string path, JObject doc)
        {
            if (doc == null)
            {
                return null;
            }

            var key = KeyOf(doc);
            if (key == null)
            {
                key = Guid.NewGuid().ToString();
                doc["Id"] = key;
            }

            var collection = _store.Get(path, true);
            collection.RemoveAll(e => string.Equals(e.Key, key, StringComparison.OrdinalIgnoreCase));
            collection.Add(new Entry { Key = key, Doc = doc });
            _store.Revision++;
            return doc;
        }

        /// <summary>
        /// Removes the items named by the id lists in the body; the answer lists the ids not found.
        /// </summary>
        private object DeleteListed(string path)
        {
            var collection = _store.Get(path) ?? new List<Entry>();
            var ids = (_body as JObject)?.Properties().Where(p => p.Value is JArray).SelectMany(p => p.Value.Values<string>()).Distinct().ToList() ?? new List<string>();
            var errors = new JArray();
            foreach (var id in ids)
            {
                var found = Find(collection, id);
                if (found == null)
                {
                    errors.Add(new JObject { ["AdministratorId"] = id, ["StatusCode"] = StatusCodes.Status404NotFound, ["ErrorMessage"] = "Not found" });
                    continue;
                }

                collection.Remove(found);
            }

            _store.Revision++;
            return new JObject { ["Items"] = errors, ["Count"] = errors.Count };
        }

        // ----- system log -----

        private object CreateRecord()
        {
            var create = _body?.ToObject<SystemLogRecordCreate>();
            if (create == null || string.IsNullOrEmpty(create.TransactionId) || string.IsNullOrEmpty(create.EventType))
            {
                return StatusCodes.Status400BadRequest;
            }

            // A begin record opens a correlation that its end record must name.
            var correlationId = create.RequestType == PostRecordRequestType.StartRequest ? Guid.NewGuid().ToString() : create.SystemLogCorrelationId;
            if (create.RequestType == PostRecordRequestType.EndRequest && string.IsNullOrEmpty(correlationId))
            {
                return StatusCodes.Status400BadRequest;
            }

            var record = SystemLogRecord.FromSystemLogRecordCreate(create, CallerService(), create.ServiceProfileName, null);
            Add(_path, JObject.FromObject(record));
            return new SystemLogRecordCreateResult
            {
                SessionToken = _store.Revision.ToString(CultureInfo.InvariantCulture),
                SystemLogCorrelationId = correlationId,
                SystemLogRecord = record,
            };
        }

        private object ListRecords()
        {
            var start = DateTime.TryParse(Query("StartDateTime"), CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal, out var s) ? s : DateTime.MinValue;
            var end = DateTime.TryParse(Query("EndDateTime"), CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal, out var e) ? e : DateTime.MaxValue;
            var records = (_store.Get(_path) ?? new List<Entry>())
                .Select(x => x.Doc)
                .Where(d => d.Value<DateTime>("UtcTimestamp").ToUniversalTime() >= start && d.Value<DateTime>("UtcTimestamp").ToUniversalTime() <= end)
                .OrderBy(d => d.Value<DateTime>("UtcTimestamp"));
            return Page(records);
        }

        private object GetRecord()
        {
            var customer = _body?.Value<string>("CustomerId");
            var found = Find(_store.Get(Parent(_path)), Last);
            return found != null && (string.IsNullOrEmpty(customer) || string.Equals(found.Doc.Value<string>("CustomerId"), customer, StringComparison.OrdinalIgnoreCase))
                ? found.Doc
                : (object)StatusCodes.Status404NotFound;
        }

        /// <summary>The service named in a service-key Authorization header ("service=NAME, ...").</summary>
        private string CallerService()
        {
            var header = _context.Request.Headers["Authorization"].ToString();
            var at = header.IndexOf("service=", StringComparison.OrdinalIgnoreCase);
            return at < 0 ? null : header.Substring(at + 8).Split(',')[0].Trim();
        }

        // ----- policy sets -----

        private object QueryPolicySets()
        {
            var sets = _store.Get(Parent(_path)) ?? new List<Entry>();
            var identities = (_body?["Identities"] as JArray)?.OfType<JObject>().ToList() ?? new List<JObject>();
            var policies = sets
                .Where(e => identities.Any(i => Same(i.Value<string>("Id"), e.Doc.Value<string>("Id")) && Same(i.Value<string>("Type"), e.Doc.Value<string>("Type"))))
                .SelectMany(e => (e.Doc["Policies"] as JArray) ?? new JArray());
            return new JObject { ["Policies"] = new JArray(policies) };
        }

        // ----- directory -----

        private string DirectoryRoot => Parent(Parent(_path));

        private IEnumerable<JObject> DirectoryObjects(bool withGroups)
        {
            var users = (_store.Get(DirectoryRoot + "/users") ?? new List<Entry>()).Select(e => e.Doc);
            var groups = withGroups ? (_store.Get(DirectoryRoot + "/groups") ?? new List<Entry>()).Select(e => e.Doc) : Enumerable.Empty<JObject>();
            return users.Concat(groups);
        }

        private object QueryDirectory(bool withGroups)
        {
            var request = _body as JObject ?? new JObject();
            var query = request["QueryParams"] as JObject ?? new JObject();
            var provider = request.Value<int?>("IdentityProvider") ?? 0;
            var filter = query.Value<string>("Filter");
            var matches = DirectoryObjects(withGroups).Where(d =>
            {
                var context = d["DirectoryContext"] as JObject ?? new JObject();
                return (provider == 0 || context.Value<int?>("IdentityProvider") == provider)
                    && new[] { "Forest", "Domain", "TenantId" }.All(n => string.IsNullOrEmpty(request.Value<string>(n)) || Same(request.Value<string>(n), context.Value<string>(n)))
                    && (string.IsNullOrEmpty(filter) || (d["Identity"] as JObject)?.Properties().Any(p => p.Value.ToString().IndexOf(filter, StringComparison.OrdinalIgnoreCase) >= 0) == true);
            });

            var offset = int.TryParse(query.Value<string>("Next"), out var next) ? next : query.Value<int?>("Skip") ?? 0;
            var take = query.Value<int?>("Take") ?? int.MaxValue;
            var all = matches.ToList();
            var page = all.Skip(offset).Take(take).Select(d => (JObject)d.DeepClone()).ToList();
            if (query.Value<bool?>("IncludeGroups") != true)
            {
                page.ForEach(d => d.Remove("Groups"));
            }

            return new JObject { ["Items"] = new JArray(page), ["Next"] = offset + page.Count < all.Count ? (offset + page.Count).ToString(CultureInfo.InvariantCulture) : null };
        }

        private object UsersOfGroups()
        {
            var groups = ((_body as JObject)?["Groups"] as JArray)?.OfType<JObject>().ToList() ?? new List<JObject>();
            var members = DirectoryObjects(false).Where(u => ((u["Groups"] as JArray)?.OfType<JObject>() ?? Enumerable.Empty<JObject>())
                .Any(g => groups.Any(r => Same(r.Value<string>("Oid"), g.Value<string>("Oid")) && r.Value<string>("Oid") != null || Same(r.Value<string>("Sid"), g.Value<string>("Sid")) && r.Value<string>("Sid") != null)));
            if (Query("dedupeResults") != "False")
            {
                members = members.Distinct();
            }

            var offset = int.TryParse(Query("next"), out var next) ? next : 0;
            var take = int.TryParse(Query("take"), out var t) ? t : int.MaxValue;
            var all = members.ToList();
            var page = all.Skip(offset).Take(take).Select(u => new JObject(u.Properties().Where(p => p.Name == "Identity" || p.Name == "Type" || p.Name == "DirectoryContext"))).ToList();
            return new JObject { ["Items"] = new JArray(page), ["Next"] = offset + page.Count < all.Count ? (offset + page.Count).ToString(CultureInfo.InvariantCulture) : null };
        }

        private object UserStatus()
        {
            var oid = (_body as JObject)?.Value<string>("Oid");
            var users = DirectoryObjects(false).Where(u => Same((u["Identity"] as JObject)?.GetValue("Oid", StringComparison.OrdinalIgnoreCase)?.ToString(), oid)).ToList();
            return users.Count == 0 ? StatusCodes.Status404NotFound : new JObject { ["Items"] = new JArray(users) };
        }

        // ----- helpers -----

        private static bool Same(string a, string b) => string.Equals(a, b, StringComparison.OrdinalIgnoreCase);

        private static bool IsWord(string segment) => segment.Length > 0 && segment.All(char.IsLetter);

        /// <summary>Whether a path names a collection: a plural word ("administrators") that is no item of a stored collection.</summary>
        private bool IsCollection(string path) =>
            IsWord(LastOf(path)) && LastOf(path).EndsWith("s", StringComparison.Ordinal) && _store.Get(Parent(path)) == null;

        private static JToken Field(JObject doc, string name) => doc.GetValue(name, StringComparison.OrdinalIgnoreCase);

        private static string KeyOf(JObject doc) =>
            KeyFields.Select(f => Field(doc, f)).FirstOrDefault(v => v != null && v.Type == JTokenType.String && v.ToString().Length > 0)?.ToString();

        /// <summary>The entry stored under the key, or whose *Id or *Name field holds it.</summary>
        private static Entry Find(List<Entry> collection, string id)
        {
            return collection?.FirstOrDefault(e => Same(e.Key, id))
                ?? collection?.FirstOrDefault(e => e.Doc.Properties().Any(p =>
                    (p.Name.EndsWith("Id", StringComparison.OrdinalIgnoreCase) || p.Name.EndsWith("Name", StringComparison.OrdinalIgnoreCase))
                    && p.Value.Type == JTokenType.String && Same(p.Value.ToString(), id)));
        }

        /// <summary>Keeps the documents whose fields equal the query's values; unknown names, paging and date names are ignored.</summary>
        private IEnumerable<JObject> Filter(IEnumerable<JObject> docs)
        {
            var ignored = TakeNames.Concat(TokenNames).Concat(new[] { "skip", "id", "StartDateTime", "EndDateTime" });
            var filters = _context.Request.Query.Where(q => !ignored.Contains(q.Key, StringComparer.OrdinalIgnoreCase)).ToList();
            return docs.Where(d => filters.All(f => Field(d, f.Key) == null || Same(Field(d, f.Key).ToString(), f.Value.ToString())
                || Field(d, f.Key).Type == JTokenType.Integer && EnumFilters.TryGetValue(f.Key, out var type) && Enum.TryParse(type, f.Value, true, out var value) && (int)value == Field(d, f.Key).Value<int>()));
        }

        /// <summary>
        /// One page of the items: it starts at the offset the continuation token (query or
        /// X-CC-ContinuationToken header) holds, plus skip, and holds take/limit/maxItemCount
        /// items; the answer's ContinuationToken (also as Next) is the next offset, or null.
        /// </summary>
        private JObject Page(IEnumerable<JObject> docs)
        {
            var token = TokenNames.Select(Query).FirstOrDefault(v => !string.IsNullOrEmpty(v)) ?? _context.Request.Headers[TokenHeader].ToString();
            var offset = (int.TryParse(token, out var o) ? o : 0) + (int.TryParse(Query("skip"), out var s) ? s : 0);
            var take = TakeNames.Select(Query).Select(v => int.TryParse(v, out var t) && t > 0 ? t : (int?)null).FirstOrDefault(v => v != null) ?? int.MaxValue;
            var all = docs.ToList();
            var page = all.Skip(offset).Take(take).ToList();
            var nextToken = offset + page.Count < all.Count ? (offset + page.Count).ToString(CultureInfo.InvariantCulture) : null;
            return new JObject
            {
                ["Items"] = new JArray(page),
                ["Count"] = page.Count,
                ["EstimatedTotalItems"] = all.Count,
                ["ContinuationToken"] = nextToken,
                ["Next"] = nextToken,
            };
        }
    }
}
