// Stand-in for the controller services (not in the repo): the in-memory state every served contract shares.
namespace ControllerStandIn.Engine;

public sealed class Store
{
    private readonly Dictionary<Type, List<object>> rows = new();
    private readonly Dictionary<string, Guid> scopes = new(StringComparer.OrdinalIgnoreCase);

    /// <summary>The address the host listens on (set once it started).</summary>
    public Uri BaseAddress { get; set; }

    /// <summary>Held while an operation runs; operations see and leave the state whole.</summary>
    public object Sync { get; } = new();

    /// <summary>Per-service settings (data store connection strings, metadata, ...), keyed by service type then name.</summary>
    public Dictionary<string, Dictionary<string, object>> Settings { get; } = new(StringComparer.OrdinalIgnoreCase);

    public List<object> Rows(Type type)
    {
        if (!rows.TryGetValue(type, out var list))
        {
            rows[type] = list = new List<object>();
        }

        return list;
    }

    public IEnumerable<T> All<T>() => Rows(typeof(T)).Cast<T>();

    public Dictionary<string, object> SettingsOf(string serviceType)
    {
        if (!Settings.TryGetValue(serviceType, out var s))
        {
            Settings[serviceType] = s = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        }

        return s;
    }

    /// <summary>
    /// Scope id for a scope given by id or name. Scopes are defined by the delegated-admin service; until it
    /// stores one, a scope named here gets an id on first use and keeps it.
    /// </summary>
    public (Guid Id, string Name) Scope(string idOrName)
    {
        if (Guid.TryParse(idOrName, out var id))
        {
            var known = scopes.FirstOrDefault(kv => kv.Value == id);
            return (id, known.Key ?? idOrName);
        }

        if (!scopes.TryGetValue(idOrName, out id))
        {
            scopes[idOrName] = id = Guid.NewGuid();
        }

        return (id, idOrName);
    }
}
