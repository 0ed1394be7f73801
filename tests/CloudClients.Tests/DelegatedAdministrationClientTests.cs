/*
 * Drives the delegated-administration client, built by its factory, against the StandIn host that
 * xUnit injects through the "StandIn" collection. The first test runs one customer path through
 * create, invite, a two-page listing, update and delete, in that order, so each step sees the data
 * the earlier steps left. The second test builds two resilient clients from one parameters object:
 * first with a fallback address, then with Enabled set to false.
 */
using System;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Obrotro.CloudServices.DelegatedAdministration.Api;
using Obrotro.CloudServices.DelegatedAdministration.Api.Models;
using Xunit;

namespace CloudClients.Tests
{
    /// <summary>009's client, made by its factory, against the CloudStandIn.</summary>
    [Collection("StandIn")]
    public sealed class DelegatedAdministrationClientTests
    {
        private readonly StandIn _standIn;

        public DelegatedAdministrationClientTests(StandIn standIn) => _standIn = standIn;

        [Fact]
        public async Task Factory_ClientCreatesInvitesPagesUpdatesAndDeletes()
        {
            using var client = new DelegatedAdministrationClientFactory().CreateClient(new Uri(_standIn.BaseUri + "delegatedadministration/acme/"));
            await client.Create(new AdministratorCreate { Id = "bob-1", Username = "bob@acme.example" });
            var invited = await client.CreateInvitationAsync(new PendingAdministratorInvite { Email = "ann@acme.example", FirstName = "Ann" });
            Assert.True(invited.Pending);

            // take: 1 allows only one administrator per page. The second call passes the first
            // page's NextToken, and together the two pages must hold the created user and then the
            // invitee, in that order.
            var first = await client.GetAdministrators(take: 1);
            var second = await client.GetAdministrators(1, first.NextToken);
            Assert.Equal(new[] { "bob@acme.example", "ann@acme.example" }, first.Items.Concat(second.Items).Select(a => a.Principal));
            Assert.Equal("Lee", (await client.Update("bob-1", new AdministratorUpdate { Lastname = "Lee" })).LastName);

            Assert.True(await client.DeleteInvitationAsync("ann@acme.example"));
            // Once the invitation is deleted, a lookup by its email fails with
            // DelegatedAdministrationClientException carrying HTTP 404, rather than returning
            // null.
            var missing = await Assert.ThrowsAsync<DelegatedAdministrationClientException>(() => client.GetAdministratorByEmail("ann@acme.example"));
            Assert.Equal(HttpStatusCode.NotFound, missing.StatusCode);
        }

        [Fact]
        public async Task ResilientClient_MovesOnToTheFallbackWhenThePreferredAddressIsDown()
        {
            // The preferred address is loopback port 1, which the test expects to be unreachable,
            // so a successful ping can only come from the listed fallback.
            var parameters = new ResilientDelegatedAdministrationClientParameters(new Uri("http://127.0.0.1:1/"), new[] { new Uri(_standIn.BaseUri + "delegatedadministration/globex/") });
            using var client = new DelegatedAdministrationClientFactory().CreateResilientClient(parameters);
            Assert.True(await client.PingAsync(default));

            // Enabled is changed on the same parameters object before the second client is built.
            // That client stays on the unreachable preferred address, and the failure reaches the
            // caller as status 503.
            parameters.Enabled = false;
            using var single = new DelegatedAdministrationClientFactory().CreateResilientClient(parameters);
            var down = await Assert.ThrowsAsync<DelegatedAdministrationClientException>(() => single.PingAsync(default));
            Assert.Equal(HttpStatusCode.ServiceUnavailable, down.StatusCode);
        }
    }
}
