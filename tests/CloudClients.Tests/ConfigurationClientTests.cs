using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using Obrotro.Configuration.Rest.Client;
using Obrotro.Xaxd.Authentication.Interfaces;
using Obrotro.Xaxd.Authentication.Profiles;
using Xunit;

namespace CloudClients.Tests
{
    /// <summary>019's zone and edge-server clients, signed with a service key, against the CloudStandIn.</summary>
    [Collection("StandIn")]
    public sealed class ConfigurationClientTests
    {
        private const string Site = "6d1c0a36-0000-4000-8000-000000000001";
        private readonly StandIn _standIn;

        public ConfigurationClientTests(StandIn standIn) => _standIn = standIn;

        private Uri Api => new Uri(_standIn.BaseUri + "obrotro/Configuration/api/");

        private static ObviNexAuthenticationProfile Profile(string key) => new ObviNexAuthenticationProfile
        {
            ServiceName = "cfgsvc", InstanceId = "i1", ServiceKey = key, ProfileType = ObviNexProfileType.CloudServiceKey, InMemoryOnly = true,
        };

        [Fact]
        public void ZonesAndEdgeServers_CreatePageAndJoin()
        {
            _standIn.RegisterServiceKey("cfgsvc", "k1");

            var zones = Api.GetZonesClient(Profile("k1"));
            var edges = Api.GetEdgeServersClient(Profile("k1"));
            var east = zones.NewZone(new NewZone { Name = "East" }, Site);
            zones.NewZone(new NewZone { Name = "West" }, Site);
            edges.NewEdgeServer(new NewEdgeServer { Name = "cc1", ZoneUid = east.Uid }, Site);

            Assert.Equal(new[] { "West" }, zones.GetZones(Site, 1, 10).Select(z => z.Name));
            Assert.Empty(zones.GetZones("other-site"));
            Assert.Equal("cc1", Assert.Single(zones.GetZoneEdgeServers("East", Type16.ByName, Site)).Name);
            Assert.Equal(east.Uid, zones.GetZone(east.Uid.ToString(), Type13.ById, Site).Uid);

            // A signature under another key is refused.
            var refused = Assert.Throws<HttpRequestException>(() => Api.GetZonesClient(Profile("wrong")).GetZones(Site));
            Assert.Equal(HttpStatusCode.Unauthorized, refused.StatusCode);
        }
    }
}
