// Stand-in for the controller services (not in the repo): SoapCore 1.2.1.18 writes an out parameter with the
// data contract of its value's own type and no xsi:type, so an object of a derived contract in an out parameter
// of a base type (the Host service's VmSnapshotConfigurationObject in "out ItemConfigurationObject") reaches the
// WCF client as the base type with its members dropped. This middleware, on the Host service's paths, names the
// derived contract (xsi:type) on such an out parameter: the most derived contract whose members the element holds.
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Xml.Linq;
using ControllerStandIn.Engine;

namespace ControllerStandIn.Hyp;

public static class DerivedOutParameters
{
    private static readonly XNamespace Xsi = "http://www.w3.org/2001/XMLSchema-instance";
    private static readonly Dictionary<string, Type> Served = new(StringComparer.OrdinalIgnoreCase);

    /// <summary>Adds the middleware (once) to every host built from now on, for the contract at these paths.</summary>
    public static void Register(Type contract, params string[] paths)
    {
        foreach (var path in paths)
        {
            Served["/" + path.Trim('/')] = contract;
        }

        StandInHost.BeforeSoap -= Use;
        StandInHost.BeforeSoap += Use;
    }

    private static void Use(WebApplication app) => app.Use(async (context, next) =>
    {
        if (!HttpMethods.IsPost(context.Request.Method) || !Served.TryGetValue(context.Request.Path.Value?.TrimEnd('/') ?? string.Empty, out var contract))
        {
            await next();
            return;
        }

        var original = context.Response.Body;
        using var buffer = new MemoryStream();
        context.Response.Body = buffer;
        try
        {
            await next();
        }
        finally
        {
            context.Response.Body = original;
        }

        var text = Encoding.UTF8.GetString(buffer.ToArray());
        var bytes = Encoding.UTF8.GetBytes(Rewrite(text, contract));
        context.Response.ContentLength = bytes.Length;
        await original.WriteAsync(bytes);
    });

    private static string Rewrite(string envelope, Type contract)
    {
        XDocument document;
        try
        {
            document = XDocument.Parse(envelope);
        }
        catch (System.Xml.XmlException)
        {
            return envelope;
        }

        var response = document.Root?.Elements().FirstOrDefault(e => e.Name.LocalName == "Body")?.Elements().FirstOrDefault();
        var name = response?.Name.LocalName;
        var method = name != null && name.EndsWith("Response", StringComparison.Ordinal) ? contract.GetMethod(name[..^"Response".Length]) : null;
        var changed = false;
        foreach (var parameter in method?.GetParameters().Where(p => p.IsOut) ?? Enumerable.Empty<ParameterInfo>())
        {
            var declared = parameter.ParameterType.GetElementType();
            var element = response.Elements().FirstOrDefault(e => e.Name.LocalName == parameter.Name);
            if (element == null || element.Attribute(Xsi + "type") != null || declared == null || !declared.IsClass || !declared.IsDefined(typeof(DataContractAttribute), false))
            {
                continue;
            }

            var held = element.Elements().Select(e => e.Name.LocalName).ToHashSet();
            var fitting = declared.Assembly.GetTypes()
                .Where(t => declared.IsAssignableFrom(t) && t != declared && t.IsDefined(typeof(DataContractAttribute), false))
                .Where(t => held.IsSubsetOf(Members(t)) && !held.IsSubsetOf(Members(declared)))
                .OrderBy(t => Members(t).Count).ThenBy(Depth)
                .FirstOrDefault();
            if (fitting != null)
            {
                var dataContract = fitting.GetCustomAttribute<DataContractAttribute>();
                element.SetAttributeValue(XNamespace.Xmlns + "dt", dataContract.Namespace);
                element.SetAttributeValue(Xsi + "type", "dt:" + (dataContract.Name ?? fitting.Name));
                changed = true;
            }
        }

        return changed ? document.ToString(SaveOptions.DisableFormatting) : envelope;
    }

    private static int Depth(Type type) => type.BaseType == null ? 0 : 1 + Depth(type.BaseType);

    private static HashSet<string> Members(Type type) =>
        type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
            .Select(p => (Property: p, Member: p.GetCustomAttribute<DataMemberAttribute>()))
            .Where(x => x.Member != null)
            .Select(x => x.Member.Name ?? x.Property.Name)
            .ToHashSet();
}
