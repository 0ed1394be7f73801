// Stand-in for the controller services (not in the repo): Test-ConfigServiceInstanceAvailability (Config snap-in)
// POSTs an empty SOAP envelope to each registered instance's address and counts any answer below HTTP 500 as
// "responding". A message without an operation is the sender's fault, which SOAP 1.2's HTTP binding answers
// with 400; SoapCore answers every fault with 500. This middleware answers such a POST to a served path with
// 400 before SoapCore sees it.
using System.Text;
using System.Xml.Linq;
using ControllerStandIn.Engine;

namespace ControllerStandIn.Config;

public static class EmptyEnvelope
{
    /// <summary>Adds the middleware to every host built from now on (once, however often it is called).</summary>
    public static void Register()
    {
        StandInHost.BeforeSoap -= Use;
        StandInHost.BeforeSoap += Use;
    }

    private static void Use(WebApplication app) => app.Use(async (context, next) =>
    {
        if (HttpMethods.IsPost(context.Request.Method) && context.Request.ContentType?.Contains("xml", StringComparison.OrdinalIgnoreCase) == true)
        {
            context.Request.EnableBuffering();
            using var reader = new StreamReader(context.Request.Body, Encoding.UTF8, leaveOpen: true);
            var text = await reader.ReadToEndAsync();
            context.Request.Body.Position = 0;
            XElement body = null;
            try
            {
                body = XDocument.Parse(text).Root?.Elements().FirstOrDefault(e => e.Name.LocalName == "Body");
            }
            catch (System.Xml.XmlException)
            {
            }

            if (body != null && !body.HasElements)
            {
                context.Response.StatusCode = StatusCodes.Status400BadRequest;
                return;
            }
        }

        await next();
    });
}
