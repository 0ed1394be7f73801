using System;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Obrotro.CloudServices.Administrators.Client;
using Obrotro.CloudServices.Administrators.Client.Models;
using Obrotro.CloudServices.Directory.Api.Client;
using Obrotro.CloudServices.Directory.Api.Client.Models;
using Obrotro.CloudServices.Identity.Api;
using Obrotro.CloudServices.Identity.Monitor.Contracts;
using Obrotro.CloudServices.PolicySets.Client;
using Obrotro.CloudServices.PolicySets.Client.Models;
using Obrotro.CloudServices.SystemLog.ApiModels.Request;
using Obrotro.CloudServices.SystemLog.Client;
using Xunit;

namespace CloudClients.Tests
{
    /// <summary>Each client's job, run against the CloudStandIn.</summary>
    [Collection("StandIn")]
    public sealed class ClientJobTests
    {
        private readonly StandIn _standIn;

        public ClientJobTests(StandIn standIn) => _standIn = standIn;

        [Fact]
        public async Task Administrators_AddReadUpdateDelete()
        {
            using var client = new AdministratorsClient(_standIn.BaseUri + "adm1/");
            var added = await client.AddAsync(new CreateAdministratorModel
            {
                UcOid = "oid-ann", Type = AdministratorType.AdministratorUser, AccessType = AdministratorAccessType.Full,
                ProviderType = AdministratorProviderType.AzureAd, ProviderId = "tenant-1", AuthDomain = "contoso", FirstName = "Ann",
            });
            // AddAsync returns the created model together with a session consistency token, which
            // UpdateAsync is then given.
            Assert.Equal("oid-ann", added.Response.UcOid);
            Assert.False(string.IsNullOrEmpty(added.SessionConsistencyToken));

            Assert.Equal("Ann", (await client.GetAsync("oid-ann")).FirstName);
            var updated = await client.UpdateAsync("oid-ann", new UpdateAdministratorModel { LastName = "Lee" }, added.SessionConsistencyToken);
            // The update sets only LastName, and FirstName "Ann" must remain.
            Assert.Equal(("Ann", "Lee"), (updated.Response.FirstName, updated.Response.LastName));
            // The user/AzureAd filters match the one administrator, and the group filter matches
            // none.
            Assert.Single((await client.GetAllAsync(AdministratorTypeFilter.User, AdministratorProviderTypeFilter.AzureAd)).Items);
            Assert.Empty((await client.GetAllAsync(AdministratorTypeFilter.Group)).Items);

            // Deleting answers true the first time. A lookup afterwards gives null rather than
            // throwing, and a second delete answers false.
            Assert.True(await client.DeleteAsync("oid-ann"));
            Assert.Null(await client.GetAsync("oid-ann"));
            Assert.False(await client.DeleteAsync("oid-ann"));
        }

        [Fact]
        public async Task Administrators_AddRejectsAnIncompleteModel()
        {
            using var client = new AdministratorsClient(_standIn.BaseUri + "adm2/");
            // A model holding only UcOid is rejected with ArgumentException.
            await Assert.ThrowsAsync<ArgumentException>(() => client.AddAsync(new CreateAdministratorModel { UcOid = "x" }));
        }

        [Fact]
        public async Task Directory_QueriesUsersOfOneForest()
        {
            // Two users in different forests; only u1 has Groups in the seed.
            _standIn.Seed("dir/users", "[{\"Identity\":{\"Oid\":\"u1\",\"Upn\":\"ann@contoso.com\"},\"DirectoryContext\":{\"IdentityProvider\":1,\"Forest\":\"contoso.com\",\"Domain\":\"contoso.com\"},\"Groups\":[{\"Oid\":\"g1\"}]},"
                + "{\"Identity\":{\"Oid\":\"u2\",\"Upn\":\"bob@fabrikam.com\"},\"DirectoryContext\":{\"IdentityProvider\":1,\"Forest\":\"fabrikam.com\",\"Domain\":\"fabrikam.com\"}}]");
            using var client = new DirectoryClient(_standIn.BaseUri + "dir/");

            // The "ann" filter combined with the contoso.com forest must match u1 alone. Its
            // IdentityProvider value of 1 is expected to come back as DirectoryContextAd.
            var users = await client.GetUsers(new Obrotro.CloudServices.Directory.Api.Client.Models.RequestQueryOptions { Filter = "ann" }, new DirectoryContextAd { Forest = "contoso.com" });
            var user = Assert.Single(users.Items);
            Assert.Equal("u1", user.Identity["Oid"]);
            Assert.IsType<DirectoryContextAd>(user.DirectoryContext);
            // Groups is expected null even though the seed gave u1 a group.
            Assert.Null(user.Groups);

            // Asking for the members of g1 gives back u1.
            var members = await client.GetUsersFromGroups(new[] { new GroupRequest { Oid = "g1" } });
            Assert.Equal("u1", Assert.Single(members.Items).Identity["Oid"]);
            Assert.True(await client.Ping());
        }

        [Fact]
        public async Task Identity_ReadsForestsAndKeepsAgentPreference()
        {
            // The seed is a single forest object, and GetForests is expected to return it as one
            // item.
            _standIn.Seed("idn/forests", "{\"ForestName\":\"contoso.com\",\"Provider\":\"AD\",\"AgentIds\":[\"a1\"]}");
            using var client = new IdentityClient(_standIn.BaseUri + "idn/");

            Assert.Equal("contoso.com", Assert.Single((await client.GetForests()).Items).ForestName);
            Assert.Equal(new[] { "a1" }, (await client.GetForest("contoso.com", Obrotro.CloudServices.Identity.Api.IdentityProvider.AD)).AgentIds);

            // The route preference written here is read back by the next call.
            await client.UpdateForestPreferredAgentType("contoso.com", new ApiUpdateForestADPreferenceModel { AdRoutePreference = AdAgentType.VNET });
            Assert.Equal(AdAgentType.VNET, (await client.GetForestPreferredAgentType("contoso.com")).AdRoutePreference);

            // An unknown forest must give IdentityException with 404.
            var error = await Assert.ThrowsAsync<IdentityException>(() => client.GetForest("nowhere", Obrotro.CloudServices.Identity.Api.IdentityProvider.AD));
            Assert.Equal(HttpStatusCode.NotFound, error.StatusCode);
        }

        [Fact]
        public async Task PolicySets_QueryReturnsThePoliciesOfTheNamedSets()
        {
            _standIn.Seed("pol/policySets", "[{\"Id\":\"ps1\",\"Type\":\"Role\",\"Policies\":[{\"Permissions\":[\"read\"],\"Scopes\":[\"all\"]}]},{\"Id\":\"ps2\",\"Type\":\"Role\",\"Policies\":[{\"Permissions\":[\"write\"]}]}]");
            using var client = new PolicySetsClient(_standIn.BaseUri + "pol/");

            // Of the two seeded sets, only ps1 is named, so only its "read" permission comes back.
            var result = await client.QueryPolicySetsAsync(new[] { new PolicySetIdentity { Id = "ps1", Type = "Role" } });
            Assert.Equal(new[] { "read" }, Assert.Single(result.Policies).Permissions);

            // An empty list of identities is rejected with ArgumentException.
            await Assert.ThrowsAsync<ArgumentException>(() => client.QueryPolicySetsAsync(Array.Empty<PolicySetIdentity>()));
        }

        [Fact]
        public async Task SystemLog_BeginEndRecordsAndPagesThem()
        {
            using var client = new SystemLogClient(_standIn.BaseUri + "log/");
            Assert.True(await client.PingAsync());

            // The same sample object is sent three times. Its timestamp moves forward one second
            // each time, so the three records differ in time.
            var record = SystemLogRecordCreate.Sample;
            record.TransactionId = "tx1";
            var begin = await client.CreateBeginRecordAsync(record);
            Assert.False(string.IsNullOrEmpty(begin.SystemLogCorrelationId));
            record.UtcTimestamp = record.UtcTimestamp.AddSeconds(1);
            // The end record is linked to its begin record by passing the begin's correlation id,
            // and must answer with the same id.
            var end = await client.CreateEndRecordAsync(record, begin.SystemLogCorrelationId);
            Assert.Equal(begin.SystemLogCorrelationId, end.SystemLogCorrelationId);
            record.UtcTimestamp = record.UtcTimestamp.AddSeconds(1);
            await client.CreateRecordAsync(record);

            // Three records read two at a time: the token of the first page leads to the last one.
            var query = new GetRecordsQuery { Limit = 2, EndDateTime = DateTime.Now.AddMinutes(1) };
            var first = await client.GetRecordsAsync(query);
            Assert.Equal((2, 3), (first.Count, first.EstimatedTotalItems));
            query.ContinuationToken = first.ContinuationToken;
            var second = await client.GetRecordsAsync(query);
            Assert.Equal(1, second.Count);
            Assert.Null(second.ContinuationToken);

            var read = await client.GetRecordAsync(begin.SystemLogRecord.RecordId, new GetRecordQuery { CustomerId = "root" });
            // The record id read back is expected to start with the transaction id "tx1" before
            // its first '-'.
            Assert.Equal("tx1", read.RecordId.Split('-')[0]);
        }
    }
}
