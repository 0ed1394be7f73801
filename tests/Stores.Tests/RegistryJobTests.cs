/*
 * Drives the service-registry and virtual-site-registry clients against the shared fixture's
 * server. The first test registers the registry client through dependency injection, seeds one
 * instance with a PUT on the client's own HTTP pipeline, then queries it by endpoint name. The
 * second shows that a request signed with a different key and an unsigned request both come back
 * as 401. The third creates a virtual site and reads it back by service pool, in a batch, and
 * singly. Failures surface as each client's exception type, which carries the HTTP status as an
 * int.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Obrotro.Xaxd.Cloud.ServiceRegistry;
using Obrotro.Xaxd.Cloud.VirtualSiteRegistry;
using Obrotro.Xaxd.Rest.Client.Core;
using Obrotro.Xaxd.Signer.Client;
using Xunit;
using SrClient = Obrotro.Xaxd.Cloud.ServiceRegistry.Client;
using SrIClient = Obrotro.Xaxd.Cloud.ServiceRegistry.IClient;
using VsClient = Obrotro.Xaxd.Cloud.VirtualSiteRegistry.Client;

namespace Stores.Tests
{
    /// <summary>Registries reached through the signed REST clients, against the stand-in.</summary>
    public class RegistryJobTests : IClassFixture<StandInFixture>
    {
        /// <summary>
        /// One fixture serves every test in the class, so registry reg1 seeded in one test stays on
        /// the server for the others.
        /// </summary>
        private readonly StandInFixture _standIn;

        public RegistryJobTests(StandInFixture standIn) => _standIn = standIn;

        [Fact]
        public async Task ServiceRegistry_finds_instances_by_endpoint_with_a_signed_request()
        {
            var services = new ServiceCollection();
            // The signer comes from the fixture, so signatures match the key its server checks.
            var config = new ServiceRegistryClientConfiguration { BaseAddress = new Uri(_standIn.BaseUri), RequestSigner = _standIn.Signer() };
            config.ExtendedConfiguration.AddBlackListedHeaders("X-Secret");
            services.AddServiceRegistryClient(config);
            // Both registry namespaces define Client and IClient, which is why the aliases above
            // are used to pick the service-registry interface here.
            var client = services.BuildServiceProvider().GetRequiredService<SrIClient>();

            // Seed one instance through a signed PUT of the same pipeline.
            var http = await client.CreateHttpClientAsync(default);
            // The route carries registry id reg1 and instance id vm1. The body gives one endpoint
            // named Broker and the status INSTANCE_STATUS_UP, which the query returns as
            // InstanceStatus.Up.
            var put = await http.PutAsync("api/service_registry/v1/registry/reg1/instance/vm1", new StringContent(
                "{\"info\":{\"hostName\":\"vm1\",\"endpoints\":[{\"endpointName\":\"Broker\",\"port\":443}]},\"status\":\"INSTANCE_STATUS_UP\"}",
                System.Text.Encoding.UTF8, "application/json"));
            // This stops the test at the seeding step if the PUT fails, rather than at the query
            // assertions.
            put.EnsureSuccessStatusCode();

            // The query matches on the endpoint name Broker from the seeded body.
            var reply = await client.QueryServiceInstanceByEndpointAsync("vs-1", new QueryServiceInstanceByEndpointRequestV1 { ServiceRegistryId = "reg1", EndpointName = "Broker" });
            var instance = Assert.Single(reply.InstanceInfos);
            Assert.Equal("vm1", instance.Info.HostName);
            Assert.Equal(InstanceStatus.Up, instance.Status);
            // An endpoint name with no instances yields an empty list, not an error.
            Assert.Empty((await client.QueryServiceInstanceByEndpointAsync("vs-1", new QueryServiceInstanceByEndpointRequestV1 { ServiceRegistryId = "reg1", EndpointName = "Other" })).InstanceInfos);
        }

        [Fact]
        public async Task A_request_signed_with_the_wrong_key_or_unsigned_is_refused()
        {
            // This client signs with a key other than the one the server checks.
            var wrong = new SrClient(new ServiceRegistryClientConfiguration { BaseAddress = new Uri(_standIn.BaseUri), RequestSigner = _standIn.Signer("d3Jvbmc=") });
            var ex = await Assert.ThrowsAsync<ServiceRegistryClientException>(() => wrong.QueryServiceInstanceByEndpointAsync("vs", new QueryServiceInstanceByEndpointRequestV1 { ServiceRegistryId = "reg1", EndpointName = "Broker" }));
            Assert.Equal(401, ex.StatusCode);

            // NullRequestSigner sends requests without a signature; the server answers this with
            // the same 401 as a bad signature.
            var anonymous = new SrClient(new ServiceRegistryClientConfiguration { BaseAddress = new Uri(_standIn.BaseUri), RequestSigner = new NullRequestSigner() });
            ex = await Assert.ThrowsAsync<ServiceRegistryClientException>(() => anonymous.QueryServiceInstanceByEndpointAsync("vs", new QueryServiceInstanceByEndpointRequestV1 { ServiceRegistryId = "reg1", EndpointName = "Broker" }));
            Assert.Equal(401, ex.StatusCode);
        }

        [Fact]
        public async Task VirtualSiteRegistry_returns_sites_and_desired_states_by_service_pool()
        {
            // The virtual-site client is disposable, so using releases it at the end of the test.
            using var client = new VsClient(new VirtualSiteRegistryClientConfiguration { BaseAddress = new Uri(_standIn.BaseUri), RequestSigner = _standIn.Signer() });
            // The site has one service, Broker, with one peer key and one pool, pool1, whose
            // desired state is active; the reads below look for exactly these values.
            await client.CreateVirtualSiteAsync("site-a", new CreateVirtualSiteRequestV1
            {
                Status = VirtualSiteStatus.VIRTUAL_SITE_STATUS_ACTIVE,
                Services = new List<ServiceInfoV1> { new ServiceInfoV1 { Name = "Broker", PeerKeys = new List<PeerKeyV1> { new PeerKeyV1 { Guid = "g1", Key = "k1" } },
                    ServicePools = new List<ServicePoolWithDesiredStateV1> { new ServicePoolWithDesiredStateV1 { ServicePoolId = "pool1", DesiredState = ServiceStatus.SERVICE_STATUS_ACTIVE } } } }
            });

            // Looking up by pool and service name returns each matching site with the desired
            // state it gave that pool.
            var states = client.GetVirtualSiteServiceDesiredStatesByServicePool("pool1", "Broker", null);
            var state = Assert.Single(states.VirtualSites);
            // Comparing tuples checks the site id and the state in one assertion.
            Assert.Equal(("site-a", ServiceStatus.SERVICE_STATUS_ACTIVE), (state.VirtualSiteId, state.DesiredState));

            // A batch lookup answers each id with its own status code, so the missing site-z
            // appears as NOT_FOUND inside a successful reply.
            var sites = client.GetVirtualSites(new GetVirtualSitesRequestV1 { VirtualSiteIds = new List<string> { "site-a", "site-z" } }, null);
            Assert.Equal(StatusCode.STATUS_CODE_OK, sites.VirtualSites["site-a"].StatusCode);
            Assert.Equal("k1", sites.VirtualSites["site-a"].VirtualSite.Services.Single().PeerKeys.Single().Key);
            Assert.Equal(StatusCode.STATUS_CODE_NOT_FOUND, sites.VirtualSites["site-z"].StatusCode);

            // By contrast, a single lookup of a missing site throws, with status 404.
            var ex = Assert.Throws<VirtualSiteRegistryClientException>(() => client.GetVirtualSite("site-z"));
            Assert.Equal(404, ex.StatusCode);
        }
    }
}
