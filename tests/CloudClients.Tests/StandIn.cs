using System;
using System.Linq;
using System.Net;
using System.Net.Http;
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
            _app = CloudStandIn.Program.Build(0);
            _app.StartAsync().GetAwaiter().GetResult();
            BaseUri = $"{_app.Urls.First()}/";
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
