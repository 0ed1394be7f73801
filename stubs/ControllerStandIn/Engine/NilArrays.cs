// Stand-in for the controller services (not in the repo): SoapCore 1.2.1.18 reads a null array parameter
// (<names i:nil="true"/>, as the WCF client writes it) past its element and then fails the request. This
// middleware, run before SoapCore, sends such a parameter as an empty array instead: the engine treats a
// missing list and an empty one alike.
using System.Text;
using System.Xml.Linq;

namespace ControllerStandIn.Engine;

public static class NilArrays
{
    private static readonly XNamespace Xsi = "http://www.w3.org/2001/XMLSchema-instance";

    public static void Use(WebApplication app, IReadOnlyDictionary<string, Type> servedByPath)
    {
        app.Use(async (context, next) =>
        {
            if (HttpMethods.IsPost(context.Request.Method) && servedByPath.TryGetValue(context.Request.Path.Value?.TrimEnd('/') ?? string.Empty, out var served))
            {
                using var reader = new StreamReader(context.Request.Body, Encoding.UTF8);
                var text = await reader.ReadToEndAsync();
                var rewritten = Rewrite(text, served);
                var bytes = Encoding.UTF8.GetBytes(rewritten);
                context.Request.Body = new MemoryStream(bytes);
                context.Request.ContentLength = bytes.Length;
            }

            await next();
        });
    }

    private static string Rewrite(string envelope, Type served)
    {
        XDocument document;
        try
        {
            document = XDocument.Parse(envelope, LoadOptions.PreserveWhitespace);
        }
        catch (System.Xml.XmlException)
        {
            return envelope;
        }

        var operation = document.Root?.Elements().FirstOrDefault(e => e.Name.LocalName == "Body")?.Elements().FirstOrDefault();
        var methods = served.GetInterfaces().Append(served).SelectMany(i => i.GetMethods()).Where(m => m.Name == operation?.Name.LocalName).ToList();
        var changed = false;
        foreach (var element in operation?.Elements().ToList() ?? new List<XElement>())
        {
            var parameter = methods.SelectMany(m => m.GetParameters()).FirstOrDefault(p => p.Name == element.Name.LocalName);
            if (parameter != null && parameter.ParameterType.IsArray && (string)element.Attribute(Xsi + "nil") == "true")
            {
                element.Attribute(Xsi + "nil").Remove();
                changed = true;
            }
        }

        return changed ? document.Declaration + document.ToString(SaveOptions.DisableFormatting) : envelope;
    }
}
