/*
 * Runs the CWS client against the CloudStandIn host, which xUnit shares across this class through
 * IClassFixture. The single test carries one pair of workspace ids through the whole flow. It
 * creates two workspaces in one batch, lists, updates and reads them, and subscribes one user to
 * each. It then deletes the first workspace. A read of the deleted workspace must then fail with a
 * CwsException carrying 404, and the listing must shrink to the other workspace.
 */
using System;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using CloudStandIn.Tests;
using Obrotro.CloudServices.Cws.ApiClient;
using Xunit;

namespace Cws.Tests
{
    /// <summary>The CWS client's calls against the CloudStandIn.</summary>
    public sealed class CwsClientJobTests : IClassFixture<CloudStandInHost>
    {
        private readonly string _baseUri;

        public CwsClientJobTests(CloudStandInHost standIn) => _baseUri = standIn.BaseUri + "cws/";

        [Fact]
        public async Task Workspaces_CreateListUpdateDelete_AndSubscriptionsByWorkspace()
        {
            using var client = new CwsClient(_baseUri);
            var offering = new WorkspaceOfferingModel { OfferingId = "desktops", ServiceId = "svc", ServiceName = "Desktops" };
            var created = await client.CreateWorkspaceAsync(new CreateWorkspacesModel
            {
                Items = new[] { new CreateWorkspaceModel { Name = "W0", Offerings = new[] { offering } }, new CreateWorkspaceModel { Name = "W1", Offerings = new[] { offering } } },
            });
            var ids = created.Items.Select(w => w.Id).ToList();
            // Distinct followed by counting non-empty ids equals 2 only if the batch produced two
            // different, non-empty ids.
            Assert.Equal(2, ids.Distinct().Count(id => !string.IsNullOrEmpty(id)));

            // The listing returns the workspaces in the order the batch created them.
            Assert.Equal(new[] { "W0", "W1" }, (await client.GetWorkspacesAsync()).Items.Select(w => w.Name));
            var updated = await client.UpdateWorkspaceAsync(ids[0], new UpdateWorkspaceModel { Description = "For desktops" });
            // The update sends only a Description, so the name W0 must survive it.
            Assert.Equal(("W0", "For desktops"), (updated.Name, updated.Description));
            Assert.Equal("desktops", (await client.GetWorkspacesAsync(ids[0])).Offerings.Single().OfferingId);

            await client.CreateSubscriptionAsync(new CreateSubscriptionsModel
            {
                Items = new[] { new CreateSubscriptionModel { WorkspaceId = ids[0], OwnerType = "User", UserId = "u1" }, new CreateSubscriptionModel { WorkspaceId = ids[1], OwnerType = "User", UserId = "u2" } },
            });
            // Filtering by the second workspace's id must return only u2's subscription, not the
            // one made for the first workspace.
            Assert.Equal("u2", (await client.GetSubscriptionsAsync(ids[1])).Items.Single().UserId);

            await client.DeleteWorkspaceAsync(ids[0]);
            var missing = await Assert.ThrowsAsync<CwsException>(() => client.GetWorkspacesAsync(ids[0]));
            Assert.Equal(HttpStatusCode.NotFound, missing.StatusCode);
            // After the delete, the listing holds just the second workspace.
            Assert.Equal("W1", (await client.GetWorkspacesAsync()).Items.Single().Name);
        }
    }
}
