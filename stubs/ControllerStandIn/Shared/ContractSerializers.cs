// Stand-in for the controller services (not in the repo): SoapCore 1.2.1.18 caches its DataContractSerializers
// process-wide by parameter type, name and namespace only, not by contract. Every snap-in's CommonGet answers
// "object[] records", so the serializer made for the first contract's known types (e.g. Vus catalogs) is reused
// for the next contract's records (e.g. StoreFront tasks), which it then refuses ("Type ... is not expected").
// This middleware, run before SoapCore, lets one SOAP request through at a time and empties that cache when a
// request comes to another path than the one before, so each contract's answers are written with its own known
// types. (The handlers make no SOAP calls of their own, so one request at a time cannot wait on itself.)
using System.Collections;
using System.Reflection;
using ControllerStandIn.Engine;

namespace ControllerStandIn.Shared;

public static class ContractSerializers
{
    private static readonly IDictionary Cache = (IDictionary)typeof(SoapCore.CachedDataContractSerializer)
        .GetField("CachedSerializers", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);

    private static readonly SemaphoreSlim One = new(1, 1);
    private static string lastPath;

    /// <summary>Adds the middleware to every host built from now on (once, however often it is called).</summary>
    public static void Register()
    {
        StandInHost.BeforeSoap -= Use;
        StandInHost.BeforeSoap += Use;
    }

    private static void Use(WebApplication app) => app.Use(async (context, next) =>
    {
        if (!HttpMethods.IsPost(context.Request.Method))
        {
            await next();
            return;
        }

        await One.WaitAsync();
        try
        {
            var path = context.Request.Path.Value?.TrimEnd('/');
            if (!string.Equals(path, lastPath, StringComparison.OrdinalIgnoreCase))
            {
                Cache.Clear();
                lastPath = path;
            }

            await next();
        }
        finally
        {
            One.Release();
        }
    });
}
