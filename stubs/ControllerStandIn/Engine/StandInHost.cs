// Stand-in for the controller services (not in the repo): the ASP.NET Core host that serves each plugged-in
// contract with SoapCore over plain SOAP/HTTP on 127.0.0.1.
using System.Net;
using System.ServiceModel.Channels;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using SoapCore;

namespace ControllerStandIn.Engine;

public static class StandInHost
{
    /// <summary>Builds the host on 127.0.0.1:<paramref name="port"/> (0: a free port).</summary>
    /// <param name="commonContracts">Contracts every service also answers at its paths (the shared cmdlets' contracts).</param>
    /// <param name="commonHandlers">Handlers of the operations every service has (status, data store, metadata, ...).</param>
    public static WebApplication Build(int port, IEnumerable<ServedService> services, IReadOnlyCollection<Type> commonContracts, IReadOnlyCollection<Func<ServiceEngine, object>> commonHandlers)
    {
        var builder = WebApplication.CreateBuilder(new WebApplicationOptions { ApplicationName = typeof(StandInHost).Assembly.GetName().Name });
        builder.Logging.ClearProviders(); if (Environment.GetEnvironmentVariable("STANDIN_LOG") == "1") builder.Logging.AddConsole();
        builder.WebHost.UseKestrel(k => k.Listen(IPAddress.Loopback, port));
        builder.Services.AddSoapCore();

        var store = new Store();
        builder.Services.AddSingleton(store);
        var endpoints = new List<(Type Served, string Path)>();
        foreach (var service in services)
        {
            var engine = new ServiceEngine(service, store, commonHandlers);
            foreach (var (contract, path) in service.Endpoints)
            {
                var served = ContractProxy.Joined(contract, commonContracts);
                builder.Services.AddSingleton(served, ContractProxy.Create(served, engine));
                endpoints.Add((served, path));
            }
        }

        var app = builder.Build();
        app.Lifetime.ApplicationStarted.Register(() => store.BaseAddress = Address(app));
        BeforeSoap?.Invoke(app);
        NilArrays.Use(app, endpoints.ToDictionary(e => "/" + e.Path, e => e.Served, StringComparer.OrdinalIgnoreCase));
        foreach (var (served, path) in endpoints)
        {
            // The client's binding decides the SOAP version: 1.1 (text/xml) and 1.2 with addressing (application/soap+xml) are both answered.
            ((IApplicationBuilder)app).UseSoapEndpoint(served, options =>
            {
                options.Path = "/" + path;
                options.EncoderOptions = new[]
                {
                    new SoapEncoderOptions { MessageVersion = MessageVersion.Soap11 },
                    new SoapEncoderOptions { MessageVersion = MessageVersion.Soap12WSAddressing10 },
                };
                options.SoapSerializer = SoapSerializer.DataContractSerializer;
            });
        }

        return app;
    }

    public static Action<WebApplication> BeforeSoap;

    /// <summary>The address the started host listens on, e.g. http://127.0.0.1:50123.</summary>
    public static Uri Address(WebApplication app) =>
        new(app.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>().Addresses.First());
}
