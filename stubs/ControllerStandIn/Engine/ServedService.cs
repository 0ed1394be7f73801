// Stand-in for the controller services (not in the repo): how one snap-in's service is plugged into the engine.
using System.Reflection;

namespace ControllerStandIn.Engine;

/// <summary>A kind of stored object: the name the operations use and the wire type the snap-in holds.</summary>
public sealed class KindInfo
{
    internal KindInfo(string name, Type type, string key, string nameProperty)
    {
        Name = name;
        Type = type;
        Key = Shape.Property(type, key ?? name + "Uid") ?? Shape.Property(type, name + "Id");
        NameProperty = Shape.Property(type, nameProperty ?? name + "Name");
    }

    public string Name { get; }
    public Type Type { get; }
    public PropertyInfo Key { get; }
    public PropertyInfo NameProperty { get; }
}

/// <summary>One snap-in's service: its contracts and paths, status codes, capabilities, kinds and handlers.</summary>
public sealed class ServedService
{
    /// <param name="serviceType">The snap-in's prefix (Acct, Prov, ...).</param>
    /// <param name="statusCodes">The service's own status enum; its type name is the ReturnType of its failures.</param>
    /// <param name="capabilities">What GetServiceAddedCapability answers: the snap-in's own capability constants.</param>
    public ServedService(string serviceType, Type statusCodes, params string[] capabilities)
    {
        ServiceType = serviceType;
        StatusCodes = statusCodes;
        Capabilities = capabilities;
    }

    public string ServiceType { get; }
    public Type StatusCodes { get; }
    public IReadOnlyList<string> Capabilities { get; }
    internal List<(Type Contract, string Path)> Endpoints { get; } = new();
    internal List<Func<ServiceEngine, object>> HandlerFactories { get; } = new();
    internal Dictionary<string, KindInfo> Kinds { get; } = new(StringComparer.OrdinalIgnoreCase);
    internal Dictionary<string, Func<Store, IEnumerable<object>>> Views { get; } = new(StringComparer.OrdinalIgnoreCase);
    internal List<(Type Type, Action<Store, object> Fill)> Completers { get; } = new();
    internal List<(string Operation, Action<ServiceEngine, IDictionary<string, object>, object> Then)> Afters { get; } = new();

    /// <summary>Serves <typeparamref name="TContract"/> at http://127.0.0.1:port/<paramref name="path"/>.</summary>
    public ServedService At<TContract>(string path)
    {
        Endpoints.Add((typeof(TContract), path.Trim('/')));
        return this;
    }

    /// <summary>Stores objects of <typeparamref name="T"/>; operation names name them by <paramref name="name"/> (default: the type name).</summary>
    public ServedService Kind<T>(string name = null, string key = null, string nameProperty = null)
    {
        var kind = new KindInfo(name ?? typeof(T).Name, typeof(T), key, nameProperty);
        Kinds[kind.Name] = kind;
        return this;
    }

    /// <summary>A kind that is computed from the stored objects rather than stored (e.g. scoped objects).</summary>
    public ServedService View(string name, Func<Store, IEnumerable<object>> rows)
    {
        Views[name] = rows;
        return this;
    }

    /// <summary>Fills computed properties of an object of <typeparamref name="T"/> before it is answered.</summary>
    public ServedService Complete<T>(Action<Store, T> fill)
    {
        Completers.Add((typeof(T), (s, o) => fill(s, (T)o)));
        return this;
    }

    /// <summary>What else a generically answered operation does once it succeeded (values: its named values; row: its object).</summary>
    public ServedService After(string operation, Action<ServiceEngine, IDictionary<string, object>, object> then)
    {
        Afters.Add((operation, then));
        return this;
    }

    /// <summary>Makes (per engine) an object whose public methods take over the operations of the same name and parameters.</summary>
    public ServedService Handler(Func<ServiceEngine, object> handler)
    {
        HandlerFactories.Add(handler);
        return this;
    }
}
