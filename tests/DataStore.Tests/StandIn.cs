using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Newtonsoft.Json.Linq;
using Obrotro.RalveVan.Cloud.DataStore.Client;
using Obrotro.Xaxd.Authentication.Profiles;
using Xunit;

namespace DataStore.Tests
{
    /// <summary>The cloud stand-in on a free loopback port, with one service's RSA key registered with its trust routes.</summary>
    public sealed class StandIn : IAsyncLifetime
    {
        public const string ServiceName = "dstest";
        public const string ControlPlane = "cp1";
        public const string Customer = "acme";
        private WebApplication _app;

        public string Uri { get; private set; }

        public string ServiceKey { get; } = RSA.Create(2048).ExportRSAPrivateKeyPem();

        public ObviNexAuthenticationProfile Profile(string key = null) => new ObviNexAuthenticationProfile
        {
            ServiceName = ServiceName, InstanceId = "i-1", CustomerId = Customer, ServiceKey = key ?? ServiceKey, InMemoryOnly = true,
        };

        public DataStoreClient Client(string key = null) => new DataStoreClient(Uri, ControlPlane, Profile(key));

        public async Task InitializeAsync()
        {
            _app = CloudStandIn.Program.Build(0);
            await _app.StartAsync();
            Uri = $"{_app.Urls.First()}/";
            using var http = new HttpClient();
            var put = await http.PutAsync(Uri + "api/trust/v1/service_keys/" + ServiceName,
                new StringContent(new JObject { ["serviceKey"] = ServiceKey }.ToString(), Encoding.UTF8, "application/json"));
            put.EnsureSuccessStatusCode();
        }

        public async Task DisposeAsync() => await _app.DisposeAsync();
    }

    [CollectionDefinition("stand-in")]
    public sealed class StandInCollection : ICollectionFixture<StandIn>
    {
    }
}
