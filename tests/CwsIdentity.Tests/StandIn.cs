using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using Microsoft.AspNetCore.Builder;

namespace CwsIdentity.Tests
{
    /// <summary>The CloudStandIn on a free loopback port, and the HTTP calls that put a service's own data there.</summary>
    public sealed class StandIn : IDisposable
    {
        private readonly WebApplication _app;

        public StandIn()
        {
            _app = CloudStandIn.Program.Build(0);
            _app.StartAsync().GetAwaiter().GetResult();
            BaseUri = $"{_app.Urls.First()}/";
        }

        public string BaseUri { get; }

        public HttpClient Http { get; } = new HttpClient();

        public void Send(HttpMethod method, string path, string json)
        {
            Http.Send(new HttpRequestMessage(method, BaseUri + path) { Content = new StringContent(json, Encoding.UTF8, "application/json") }).EnsureSuccessStatusCode();
        }

        public string Get(string path) => Http.GetStringAsync(BaseUri + path).GetAwaiter().GetResult();

        public void Dispose() => _app.StopAsync().GetAwaiter().GetResult();
    }
}
