using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Obrotro.Xaxd.Authentication.Interfaces;
using Obrotro.Xaxd.Authentication.Profiles;
using Obrotro.Xaxd.Signer.Client;
using Xunit;

namespace Stores.Tests
{
    /// <summary>Runs the cloud stand-in on a free loopback port, with one registered service key.</summary>
    public sealed class StandInFixture : IAsyncLifetime
    {
        public const string ServiceName = "storestest";
        public const string ServiceKey = "c2VydmljZS1rZXk=";
        private WebApplication _app;

        public Uri BaseUri { get; private set; }

        public ObviNexRequestSigner Signer(string key = ServiceKey) => new ObviNexRequestSigner(new ObviNexAuthenticationProfile
        {
            ServiceName = ServiceName, InstanceId = "i-1", ServiceKey = key, ProfileType = ObviNexProfileType.CloudServiceKey, InMemoryOnly = true
        });

        public async Task InitializeAsync()
        {
            _app = CloudStandIn.Program.Build(0);
            await _app.StartAsync();
            BaseUri = new Uri($"{_app.Urls.First()}/");
            using var http = new HttpClient();
            var put = await http.PutAsync(new Uri(BaseUri, $"api/trust/v1/service_keys/{ServiceName}"),
                new StringContent("{\"serviceKey\":\"" + ServiceKey + "\"}", Encoding.UTF8, "application/json"));
            put.EnsureSuccessStatusCode();
        }

        public async Task DisposeAsync() => await _app.DisposeAsync();
    }
}
