// Test plumbing for the test projects that call the cloud stand-in (link this file in): stubs/CloudStandIn
// started in-process on a free loopback port, and the calls that put a service's key or its own data there.
using System;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using Microsoft.AspNetCore.Builder;

namespace CloudStandIn.Tests
{
    public class CloudStandInHost : IDisposable
    {
        private readonly WebApplication app;

        public CloudStandInHost()
        {
            app = CloudStandIn.Program.Build(0);
            app.StartAsync().GetAwaiter().GetResult();
            BaseUri = app.Urls.First() + "/";
        }

        /// <summary>The stand-in's address, ending in a slash (http://127.0.0.1:port/).</summary>
        public string BaseUri { get; }

        public HttpClient Http { get; } = new HttpClient();

        /// <summary>Sends JSON to a path of the stand-in, as a service's own data would be put there.</summary>
        public void Send(HttpMethod method, string path, string json)
            => Http.Send(new HttpRequestMessage(method, BaseUri + path) { Content = new StringContent(json, Encoding.UTF8, "application/json") }).EnsureSuccessStatusCode();

        /// <summary>Registers a service's key with the trust routes.</summary>
        public void RegisterServiceKey(string service, string key)
            => Send(HttpMethod.Put, "api/trust/v1/service_keys/" + service, JsonSerializer.Serialize(new { serviceKey = key }));

        public void Dispose()
        {
            Http.Dispose();
            app.StopAsync().GetAwaiter().GetResult();
        }
    }
}
