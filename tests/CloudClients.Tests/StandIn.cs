using System;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using Microsoft.AspNetCore.Builder;
using Xunit;

namespace CloudClients.Tests
{
    /// <summary>The CloudStandIn, started once for the test run on a free loopback port.</summary>
    public sealed class StandIn : IDisposable
    {
        private readonly WebApplication _app;

        public StandIn()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            _app = CloudStandIn.Program.Build(port);
            _app.StartAsync().GetAwaiter().GetResult();
            BaseUri = $"http://127.0.0.1:{port}/";
        }

        public string BaseUri { get; }

        /// <summary>Stores a document the way a service's own data would be there.</summary>
        public void Seed(string path, string json)
        {
            using (var client = new HttpClient())
            {
                client.PostAsync(BaseUri + path, new StringContent(json, Encoding.UTF8, "application/json")).GetAwaiter().GetResult().EnsureSuccessStatusCode();
            }
        }

        public void Dispose() => _app.StopAsync().GetAwaiter().GetResult();
    }

    [CollectionDefinition("StandIn")]
    public sealed class StandInCollection : ICollectionFixture<StandIn>
    {
    }
}
