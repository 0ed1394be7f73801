using System;
using System.Collections.Generic;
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

        /// <summary>
        /// The address ends in "api/", so the client paths resolve beneath it.
        /// </summary>
        private Uri Api => new Uri(_standIn.BaseUri + "obrotro/Configuration/api/");

        /// <summary>
        /// Only the key varies between profiles. Service name and instance match the registration,
        /// and InMemoryOnly is set.
        /// </summary>
        private static ObviNexAuthenticationProfile Profile(string key) => new ObviNexAuthenticationProfile
        {
            ServiceName = "cfgsvc", InstanceId = "i1", ServiceKey = key, ProfileType = ObviNexProfileType.CloudServiceKey, InMemoryOnly = true,
        };

        [Fact]
        public void ZonesAndEdgeServers_CreatePageAndJoin()
        {
            // Registration has to happen before the first signed call.
            _standIn.RegisterServiceKey("cfgsvc", "k1");

            var zones = Api.GetZonesClient(Profile("k1"));
            var edges = Api.GetEdgeServersClient(Profile("k1"));
            var east = zones.NewZone(new NewZone { Name = "East" }, Site);
            zones.NewZone(new NewZone { Name = "West" }, Site);
            edges.NewEdgeServer(new NewEdgeServer { Name = "cc1", ZoneUid = east.Uid }, Site);

            // With East created before West, the call with 1 and 10 returns only West.
            Assert.Equal(new[] { "West" }, zones.GetZones(Site, 1, 10).Select(z => z.Name));
            Assert.Empty(zones.GetZones("other-site"));
            // cc1 belongs to East through the ZoneUid it was created with, so a lookup of East by
            // name lists it.
            Assert.Equal("cc1", Assert.Single(zones.GetZoneEdgeServers("East", Type16.ByName, Site)).Name);
            Assert.Equal(east.Uid, zones.GetZone(east.Uid.ToString(), Type13.ById, Site).Uid);

            // A signature under another key is refused.
            var refused = Assert.Throws<HttpRequestException>(() => Api.GetZonesClient(Profile("wrong")).GetZones(Site));
            Assert.Equal(HttpStatusCode.Unauthorized, refused.StatusCode);
        }

        [Fact]
        public void ZoneAndEdgeServer_UpdateRenameAndMetadata()
        {
            const string site = "6d1c0a36-0000-4000-8000-000000000002";
            _standIn.RegisterServiceKey("cfgsvc", "k1");
            var zones = Api.GetZonesClient(Profile("k1"));
            var edges = Api.GetEdgeServersClient(Profile("k1"));
            var east = zones.NewZone(new NewZone { Name = "East" }, site);
            zones.NewZone(new NewZone { Name = "West" }, site);
            var uuid = Guid.NewGuid();
            var cc1 = edges.NewEdgeServer(new NewEdgeServer { Name = "cc1", Uuid = uuid, ZoneUid = east.Uid }, site);

            // An update giving only Description returns the whole zone with that description
            // changed.
            Assert.Equal("new", zones.UpdateZone(east.Uid.ToString(), Type14.ById, new UpdateZone { Description = "new" }, site).Description);
            // Renaming keeps the description set just before.
            var renamed = zones.RenameZone("East", Type19.ByName, "EastCoast", site);
            Assert.Equal(("EastCoast", "new"), (renamed.Name, renamed.Description));
            zones.SetZoneMetadata("EastCoast", Type17.ByName, new Dictionary<string, string> { ["owner"] = "ann" }, site);
            var map = zones.SetZoneMetadata(east.Uid.ToString(), Type17.ById, new Dictionary<string, string> { ["tier"] = "1" }, site);
            // The two calls, one by name and one by id, merge into one map, so setting metadata
            // adds keys rather than replacing the map.
            Assert.Equal(new Dictionary<string, string> { ["owner"] = "ann", ["tier"] = "1" }, map);

            // A batch update applies the entries it finds and answers ObjectNotFound for the others.
            var batch = zones.BatchUpdateZones(new[]
            {
                new UpdateZoneById { Id = "West", Type = UpdateZoneByIdType.ByName, UpdateData = new UpdateZone { Description = "w" } },
                new UpdateZoneById { Id = "Nope", Type = UpdateZoneByIdType.ByName, UpdateData = new UpdateZone { Description = "x" } },
            }, site);
            // Results come back in the order of the batch entries.
            Assert.Equal(new[] { "Success", "ObjectNotFound" }, batch.Select(r => r.ReturnRecord.ReturnValue));
            Assert.Equal("w", zones.GetZone("West", Type13.ByName, site).Description);

            edges.UpdateEdgeServer(cc1.Uid.ToString(), Type3.ById, new UpdateEdgeServer { MachineAddress = "10.0.0.5" }, site);
            Assert.Equal("cc2", edges.RenameEdgeServer("cc1", Type7.ByName, "cc2", site).Name);
            edges.SetEdgeServerMetadata("cc2", Type5.ByName, new Dictionary<string, string> { ["owner"] = "ann", ["tier"] = "1" }, site);
            Assert.True(edges.RemoveEdgeServerMetadata("cc2", Type6.ByName, new[] { "tier" }, site));
            // The legacy update finds the server by Uuid. Its MemoryInGB of 16 is read back below
            // as RamInGB 16.0.
            edges.UpdateEdgeServerLegacy(new EdgeServerModel { Uuid = uuid, CpuCores = 4, MemoryInGB = 16 }, site);
            var stored = edges.GetEdgeServer(cc1.Uid.ToString(), Type2.ById, site);
            Assert.Equal(("cc2", "10.0.0.5", 4, 16.0), (stored.Name, stored.MachineAddress, stored.CpuCores, stored.RamInGB));
            // Only "owner" remains, because "tier" was removed by name.
            Assert.Equal(new Dictionary<string, string> { ["owner"] = "ann" }, stored.MetadataMap);

            // An unknown edge-server name gives 404.
            var missing = Assert.Throws<HttpRequestException>(() => edges.UpdateEdgeServer("nope", Type3.ByName, new UpdateEdgeServer { Description = "x" }, site));
            Assert.Equal(HttpStatusCode.NotFound, missing.StatusCode);
        }
    }
}
