// Stand-in for the controller services (not in the repo): the one engine that answers every operation of a
// served contract. A handler method of the same name and parameters takes an operation over; the rest are
// answered generically from the operation's name and parameters against the in-memory store.
using System.Reflection;

namespace ControllerStandIn.Engine;

public sealed class ServiceEngine
{
    private static readonly string[] Verbs = { "New", "Add", "Create", "Get", "Set", "Update", "Rename", "Remove", "Delete", "Lock", "Unlock", "Copy", "Test" };

    private readonly List<object> handlers;

    public ServiceEngine(ServedService service, Store store, IEnumerable<Func<ServiceEngine, object>> commonHandlers)
    {
        Service = service;
        Store = store;
        handlers = service.HandlerFactories.Select(f => f(this)).Concat(commonHandlers.Select(f => f(this))).ToList();
    }

    /// <summary>The common return-code enum (Success, UnknownObject, PartialData, ...) shared by every service.</summary>
    public static Type CommonCodes { get; set; }

    public ServedService Service { get; }

    public Store Store { get; }

    /// <summary>Runs an operation the way the Log service logs operations sent with a logging id (given the operation as its run).</summary>
    public static Func<ServiceEngine, MethodInfo, object[], Func<object>, object> Logging { get; set; }

    public object Dispatch(MethodInfo method, object[] args)
    {
        lock (Store.Sync)
        {
            return Logging == null ? Run(method, args) : Logging(this, method, args, () => Run(method, args));
        }
    }

    private object Run(MethodInfo method, object[] args)
    {
        foreach (var handler in handlers)
        {
            var own = handler.GetType().GetMethod(method.Name, BindingFlags.Public | BindingFlags.Instance, method.GetParameters().Select(p => p.ParameterType).ToArray());
            if (own != null)
            {
                try
                {
                    return Adapt(own.Invoke(handler, args), method.ReturnType);
                }
                catch (TargetInvocationException e) when (e.InnerException != null)
                {
                    throw e.InnerException;
                }
            }
        }

        return Generic(method, args);
    }

    /// <summary>A return record of <paramref name="returnType"/> carrying the code's enum type name and value.</summary>
    public object Record(Type returnType, Enum code, params string[] formatItems)
    {
        var record = Activator.CreateInstance(returnType);
        Shape.Property(returnType, "ReturnType").SetValue(record, code.GetType().FullName);
        Shape.Property(returnType, "ReturnValue").SetValue(record, code.ToString());
        if (formatItems.Length > 0)
        {
            Shape.Property(returnType, "FormatItems")?.SetValue(record, formatItems);
        }

        return record;
    }

    /// <summary>The first of the names that the service's status enum, else the common return codes, holds.</summary>
    public Enum Code(params string[] names)
    {
        foreach (var type in new[] { Service.StatusCodes, CommonCodes })
        {
            foreach (var name in names)
            {
                if (name != null && type != null && Enum.GetNames(type).Contains(name))
                {
                    return (Enum)Enum.Parse(type, name);
                }
            }
        }

        return null;
    }

    public Enum Success => Code("Success");

    public KindInfo Kind(string name) => Service.Kinds.TryGetValue(name, out var kind) ? kind : null;

    /// <summary>The stored object that the values name by the kind's key (uid) or else its name.</summary>
    public object Find(KindInfo kind, IDictionary<string, object> values)
    {
        var rows = Store.Rows(kind.Type);
        if (kind.Key != null && values.TryGetValue(kind.Key.Name, out var key) && key != null && !IsEmpty(key))
        {
            return rows.FirstOrDefault(r => Equals(Shape.Convert(kind.Key.GetValue(r), typeof(string), Store), Shape.Convert(key, typeof(string), Store)));
        }

        if (kind.NameProperty != null && values.TryGetValue(kind.NameProperty.Name, out var name) && name is string text && text.Length > 0)
        {
            return rows.FirstOrDefault(r => string.Equals(kind.NameProperty.GetValue(r) as string, text, StringComparison.OrdinalIgnoreCase));
        }

        return null;
    }

    /// <summary>Fills an object's computed properties (see <see cref="ServedService.Complete{T}"/>) before it is answered.</summary>
    public object Completed(object row)
    {
        foreach (var (type, fill) in Service.Completers.Where(c => c.Type.IsInstanceOfType(row)))
        {
            fill(Store, row);
        }

        return row;
    }

    private static bool IsEmpty(object key) => key is Guid g && g == Guid.Empty;

    private static object Adapt(object result, Type returnType)
    {
        if (result == null || returnType.IsInstanceOfType(result) || returnType == typeof(void))
        {
            return result;
        }

        // Another version of the same record (e.g. a V1 ReturnRecord): copied member by member.
        var adapted = Activator.CreateInstance(returnType);
        foreach (var property in Shape.Writable(returnType))
        {
            var source = Shape.Property(result.GetType(), property.Name);
            if (source != null)
            {
                property.SetValue(adapted, source.GetValue(result));
            }
        }

        return adapted;
    }

    private object Generic(MethodInfo method, object[] args)
    {
        if (method.Name == "CommonGet")
        {
            return new Query(this).CommonGet(method, args);
        }

        var verb = Verbs.FirstOrDefault(v => method.Name.StartsWith(v, StringComparison.Ordinal) && method.Name.Length > v.Length && char.IsUpper(method.Name[v.Length]));
        var noun = verb == null ? null : method.Name[verb.Length..];
        var kind = noun == null ? null : Service.Kinds.Values.Where(k => noun.Contains(k.Name, StringComparison.Ordinal)).OrderByDescending(k => k.Name.Length).FirstOrDefault();
        if (kind == null || !IsRecordType(method.ReturnType))
        {
            throw new NotSupportedException($"The controller stand-in does not serve {method.DeclaringType.Name}.{method.Name}.");
        }

        var values = Shape.NamedValues(method, args);
        var rest = noun[(noun.IndexOf(kind.Name, StringComparison.Ordinal) + kind.Name.Length)..];
        Enum code;
        object row = null;
        switch (verb)
        {
            case "New" or "Add" or "Create" when rest is "" or "Parameterized":
                code = New(kind, values, out row);
                break;
            case "Add" or "Remove" when rest == "Scope":
                code = Scopes(kind, values, verb == "Add");
                break;
            case "Set" or "Remove" when rest == "Metadata":
                code = Metadata(kind, method, args, values, verb == "Set");
                break;
            case "Test" when rest == "NameAvailable":
                code = NameAvailable(kind, method, args);
                break;
            case "Get" or "Set" or "Update" or "Rename" or "Remove" or "Delete" or "Lock" or "Unlock" or "Copy" when rest is "" or "Parameterized":
                row = Find(kind, values);
                if (row == null)
                {
                    return Record(method.ReturnType, Code(kind.Name + "ObjectNotFound", "ObjectNotFound"));
                }

                code = Change(verb, kind, values, ref row);
                break;
            default:
                throw new NotSupportedException($"The controller stand-in does not serve {method.DeclaringType.Name}.{method.Name}.");
        }

        if (Equals(code, Success))
        {
            foreach (var (_, then) in Service.Afters.Where(a => a.Operation == method.Name))
            {
                then(this, values, row);
            }
        }

        if (row != null)
        {
            var parameters = method.GetParameters();
            for (var i = 0; i < parameters.Length; i++)
            {
                if (parameters[i].IsOut && parameters[i].ParameterType.GetElementType().IsAssignableFrom(kind.Type))
                {
                    args[i] = Completed(row);
                }
            }
        }

        return Record(method.ReturnType, code);
    }

    private static bool IsRecordType(Type type) => Shape.Property(type, "ReturnValue") != null && Shape.Property(type, "ReturnType") != null;

    private Enum New(KindInfo kind, IDictionary<string, object> values, out object row)
    {
        row = null;
        if (kind.NameProperty != null && Find(kind, new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase) { [kind.NameProperty.Name] = values.TryGetValue(kind.NameProperty.Name, out var n) ? n : null }) != null)
        {
            return Code(kind.Name + "DuplicateObjectExists", "DuplicateObject");
        }

        row = Activator.CreateInstance(kind.Type);
        Shape.Apply(row, values, Store);
        if (kind.Key?.PropertyType == typeof(Guid) && (Guid)kind.Key.GetValue(row) == Guid.Empty)
        {
            kind.Key.SetValue(row, Guid.NewGuid());
        }

        Store.Rows(kind.Type).Add(row);
        return Success;
    }

    private Enum Change(string verb, KindInfo kind, IDictionary<string, object> values, ref object row)
    {
        var lockProperty = Shape.Property(kind.Type, "Lock");
        var newName = values.FirstOrDefault(v => v.Key.StartsWith("new", StringComparison.OrdinalIgnoreCase) && v.Key.EndsWith("Name", StringComparison.OrdinalIgnoreCase)).Value as string;
        switch (verb)
        {
            case "Get":
                return Success;
            case "Set" or "Update":
                Shape.Apply(row, values, Store, kind.Key);
                return Success;
            case "Remove" or "Delete":
                Store.Rows(kind.Type).Remove(row);
                return Success;
            case "Lock" or "Unlock":
                if (lockProperty == null)
                {
                    throw new NotSupportedException($"{kind.Name} has no lock.");
                }

                var locking = verb == "Lock";
                if ((bool)lockProperty.GetValue(row) == locking)
                {
                    return Code(kind.Name + (locking ? "AlreadyLocked" : "AlreadyUnlocked")) ?? Success;
                }

                lockProperty.SetValue(row, locking);
                return Success;
            case "Rename" or "Copy":
                if (string.IsNullOrEmpty(newName) || kind.NameProperty == null)
                {
                    return Code("InvalidParameterCombination");
                }

                if (Find(kind, new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase) { [kind.NameProperty.Name] = newName }) != null)
                {
                    return Code(kind.Name + "DuplicateObjectExists", "DuplicateObject");
                }

                if (verb == "Copy")
                {
                    row = Shape.Clone(row);
                    kind.Key?.SetValue(row, Guid.NewGuid());
                    lockProperty?.SetValue(row, false);
                    Store.Rows(kind.Type).Add(row);
                }

                kind.NameProperty.SetValue(row, newName);
                return Success;
        }

        throw new NotSupportedException(verb);
    }

    /// <summary>Add/Remove-XScope: the objects named by ids (or names) get or lose the scopes (ids or names).</summary>
    private Enum Scopes(KindInfo kind, IDictionary<string, object> values, bool add)
    {
        var ids = values.TryGetValue("ids", out var i) ? (i as Guid[] ?? Array.Empty<Guid>()) : Array.Empty<Guid>();
        var names = values.TryGetValue("names", out var n) ? (n as string[] ?? Array.Empty<string>()) : Array.Empty<string>();
        var scopes = values.TryGetValue("scopes", out var s) ? (s as string[] ?? Array.Empty<string>()) : Array.Empty<string>();
        var rows = ids.Select(id => Find(kind, new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase) { [kind.Key.Name] = id }))
            .Concat(names.Select(name => Find(kind, new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase) { [kind.NameProperty?.Name ?? "-"] = name }))).ToList();
        if (rows.Count == 0 || rows.Contains(null))
        {
            return Code(kind.Name + "ObjectNotFound", "ObjectNotFound");
        }

        var property = Shape.Property(kind.Type, "Scopes");
        foreach (var row in rows)
        {
            var current = ((System.Collections.IEnumerable)property.GetValue(row) ?? Array.Empty<object>()).Cast<object>().ToList();
            var given = ((Array)Shape.Convert(scopes, property.PropertyType, Store)).Cast<object>().ToList();
            object Id(object reference) => Shape.Property(reference.GetType(), "ScopeId").GetValue(reference);
            current = add
                ? current.Concat(given.Where(g => !current.Any(c => Equals(Id(c), Id(g))))).ToList()
                : current.Where(c => !given.Any(g => Equals(Id(c), Id(g)))).ToList();
            var array = Array.CreateInstance(property.PropertyType.GetElementType(), current.Count);
            Array.Copy(current.ToArray(), array, current.Count);
            property.SetValue(row, array);
        }

        return Success;
    }

    /// <summary>Set/Remove-XMetadata: name/value pairs in the objects' MetadataMap; a taken name is only replaced when allowUpdate.</summary>
    private Enum Metadata(KindInfo kind, MethodInfo method, object[] args, IDictionary<string, object> values, bool set)
    {
        // Ids are Guids, ints or strings; the ByName sets send one empty (default) id beside the name.
        var ids = values.TryGetValue("objectIds", out var i) ? (i as Array ?? Array.Empty<object>()).Cast<object>() : Array.Empty<object>();
        var rows = ids.Where(id => id is string text ? text.Length > 0 : id != null && !id.Equals(Activator.CreateInstance(id.GetType()))).Select(id => Find(kind, new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase) { [kind.Key.Name] = id })).ToList();
        if (values.TryGetValue("objectName", out var name) && name is string text && text.Length > 0)
        {
            rows.Add(Find(kind, new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase) { [kind.NameProperty?.Name ?? "-"] = text }));
        }

        if (rows.Count == 0 || rows.Contains(null))
        {
            return Code(kind.Name + "ObjectNotFound", "ObjectNotFound");
        }

        var properties = values.TryGetValue("properties", out var p) ? p as Dictionary<string, string> ?? new() : new();
        var allowUpdate = values.TryGetValue("allowUpdate", out var a) && a is true;
        var refused = new Dictionary<string, string>();
        var map = Shape.Property(kind.Type, "MetadataMap");
        foreach (var row in rows)
        {
            var metadata = (Dictionary<string, string>)map.GetValue(row) ?? new Dictionary<string, string>();
            foreach (var (key, value) in properties)
            {
                if (!set)
                {
                    metadata.Remove(key);
                }
                else if (metadata.ContainsKey(key) && !allowUpdate)
                {
                    refused[key] = value;
                }
                else
                {
                    metadata[key] = value;
                }
            }

            map.SetValue(row, metadata);
        }

        var parameters = method.GetParameters();
        for (var k = 0; k < parameters.Length; k++)
        {
            if (parameters[k].IsOut && parameters[k].ParameterType.GetElementType() == typeof(Dictionary<string, string>))
            {
                args[k] = refused;
            }
        }

        return Success;
    }

    private Enum NameAvailable(KindInfo kind, MethodInfo method, object[] args)
    {
        var parameters = method.GetParameters();
        var names = args.OfType<string[]>().FirstOrDefault() ?? Array.Empty<string>();
        var answer = names.Select(name => Find(kind, new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase) { [kind.NameProperty.Name] = name }) == null).ToArray();
        for (var i = 0; i < parameters.Length; i++)
        {
            if (parameters[i].IsOut && parameters[i].ParameterType.GetElementType() == typeof(bool[]))
            {
                args[i] = answer;
            }
        }

        return Success;
    }
}
