using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Obrotro.RalveVan.Cloud.DataStore.Client;
using Obrotro.RalveVan.Cloud.DataStore.Client.exceptions;
using Obrotro.RalveVan.Cloud.DataStore.Models;
using Obrotro.Xaxd.Exceptions.Common;
using Obrotro.Xaxd.Authentication.Profiles;
using Xunit;

namespace DataStore.Tests
{
    /// <summary>The client's rules the data-store jobs rest on: key paths, links, ACLs, bulk reads, secrets, errors.</summary>
    [Collection("stand-in")]
    public class DataStoreRuleTests
    {
        private readonly StandIn _standIn;
        private readonly DataStoreClient _client;

        public DataStoreRuleTests(StandIn standIn)
        {
            _standIn = standIn;
            _client = standIn.Client();
        }

        /// <summary>
        /// Hkmv belongs to the same client, so raw writes through it are visible to the
        /// DataStoreClient helpers used afterwards.
        /// </summary>
        private HierarchicalKeyMultiValueClient Hkmv => _client.HkmvClient;

        [Fact]
        public void Key_paths_lose_their_outer_slashes_and_keep_spaces()
        {
            // The key is written with outer slashes and read without them. Inner spaces are kept,
            // Self is the last segment, and the shorter path rules/paths/a is a different key that
            // reads as null.
            Hkmv.Set<JToken>("/rules/paths/a b/", new { V = 1 });

            var read = Hkmv.Get<HierarchicalKeyMultiValue>("rules/paths/a b", depth: 0);
            Assert.Equal(("rules/paths/a b", "a b", 1), (read.Key, read.Self, (int)read.Values["V"]));
            Assert.Null(Hkmv.Get<HierarchicalKeyMultiValue>("rules/paths/a"));
        }

        [Fact]
        public void XdState_is_patched_or_created_and_read_back_by_fields()
        {
            // The second call carries only the admin fields, yet the studio user survives, so an
            // existing state is patched rather than replaced.
            _client.SetXdState("xd-customer", new XdState { StudioUserUsername = "studio", StudioUserPassword = "pw" });
            _client.SetXdState("xd-customer", new XdState { xdFullAdminUsername = "admin", xdFullAdminPassword = "pw2" });

            // Asking for studioUserUsername returns that field alone, and the admin name comes
            // back null.
            var state = _client.GetXdState("xd-customer", new[] { "studioUserUsername" });
            Assert.Equal(("studio", null), (state.StudioUserUsername, state.xdFullAdminUsername));
            Assert.Equal("admin", _client.GetXdState("xd-customer").xdFullAdminUsername);
        }

        [Fact]
        public async Task Customers_are_found_across_control_planes_and_links_are_passed_over()
        {
            // east1 exists only under cp-east, so a client built with no control plane finds it
            // there.
            Hkmv.Set<JToken>("controlplanes/cp-east/customers/east1/provisioning/ptah", new { state = "Active" });
            Hkmv.Set<JToken>("controlplanes/cp1/customers/real1/provisioning/ptah", new { state = "Deleted" });
            // alias1 is a link to real1. Lookup by id refuses it with
            // ControlPlaneIdNotInitializedException, and enumeration leaves it out.
            _client.SetCustomerAlias("real1", "alias1");

            Assert.Equal("cp-east", await new DataStoreClient(_standIn.BaseUri, null, _standIn.Profile()).GetControlPlaneIdAsync("east1"));
            await Assert.ThrowsAsync<ControlPlaneIdNotInitializedException>(() => new DataStoreClient(_standIn.BaseUri, null, _standIn.Profile()).GetControlPlaneIdAsync("alias1"));
            var customers = _client.EnumerateCustomers();
            Assert.Contains("real1", customers);
            Assert.DoesNotContain("alias1", customers);
            // real1 is Deleted, so it is still returned when customers in the active state are
            // excluded.
            Assert.Contains("real1", await _client.EnumerateCustomersByStateAsync(new List<string> { "active" }, DataStoreClient.stateOperation.exclude));
        }

        [Fact]
        public void An_acl_is_read_back_as_its_model_and_a_deleted_one_is_null()
        {
            var acl = _client.AclClient;
            // The ACL is posted with DataStoreAclType but read back as the Acl model with AclType.
            // After Delete, Get returns null rather than throwing.
            acl.Post<JObject>("store1", new AccessControlList { Identity = "svc-a", Type = DataStoreAclType.Service, Permissions = new JObject() });
            Assert.Equal(AclType.Service, acl.Get<Acl>("store1", "svc-a").Type);

            acl.Delete<JObject>("store1", "svc-a");
            Assert.Null(acl.Get<Acl>("store1", "svc-a"));
        }

        [Fact]
        public void Cwc_settings_join_the_service_and_customer_keys_of_one_bulk_read()
        {
            // The service's template has [customer] and [service] tokens, and GetCwcSettings fills
            // them to produce TicketingUri for acme. It also merges in the customer's identity
            // values.
            Hkmv.Set<JToken>("controlplanes/cp1/services/cwc", new { routingTemplateUri = "https://[customer].[service].example" });
            Hkmv.Set<JToken>("controlplanes/cp1/customers/acme/identity", new { IdentityProvider = "AD" });

            var settings = _client.GetCwcSettings();
            Assert.Equal("https://acme.ticketing.example", settings["TicketingUri"]);
            Assert.Equal("AD", settings["IdentityProvider"]);

            // Adding Tenant to the identity key shows up in the next GetCwcSettings call, so
            // earlier results are not reused.
            Hkmv.Set<JToken>("controlplanes/cp1/customers/acme/identity", new { IdentityProvider = "AD", Tenant = "acme-eu" });
            Assert.Equal("acme-eu", _client.GetCwcSettings()["Tenant"]);
            // A control plane with no keys yields a null connection string rather than an
            // exception.
            Assert.Null(new DataStoreClient(_standIn.BaseUri, "cp-none", _standIn.Profile()).GetServiceBusConnectionString());
        }

        [Fact]
        public void A_tenant_site_gets_the_tenant_key_kept_as_a_secret()
        {
            var site = Guid.NewGuid();
            const string tenants = "controlplanes/cp1/customers/acme/tenants";
            // The tenants key maps the site GUID to a tenant id and holds TenantKeyParams. The
            // private key is stored separately as a secret named after the tenant id.
            Hkmv.Set<JToken>(tenants, new JObject { [site.ToString()] = "tenant7", ["TenantKeyParams"] = new JObject { ["ServiceName"] = "xd", ["InstanceIdSuffix"] = "s1" } });
            Hkmv.UpsertSecret(tenants, "tenant7-PrivateKey", "tenant-key");

            // The credentials combine the tenant id, the service name, an instance id made of the
            // tenant id, "-" and the suffix (tenant7-s1), and the secret's value. An unknown site
            // gives null.
            var credentials = _client.GetTenantCredentialsForVirtualSiteId(site);
            Assert.Equal(("tenant7", "xd", "tenant7-s1", "tenant-key"), (credentials.CustomerId, credentials.ServiceName, credentials.InstanceId, credentials.ServiceKey));
            Assert.Null(_client.GetTenantCredentialsForVirtualSiteId(Guid.NewGuid()));
        }

        [Fact]
        public void A_conditional_patch_that_does_not_hold_is_a_ConditionalUpdateException()
        {
            _client.SetKeyValue("rules/conditions", new Dictionary<string, object> { ["Color"] = "blue" });
            // A JsonLogic rule comparing Color with blue.
            const string isBlue = "{\"==\":[{\"var\":\"Color\"},\"blue\"]}";

            _client.SetKeyValue("rules/conditions", new Dictionary<string, object> { ["Color"] = "red" });
            // Color was overwritten to red, so the condition no longer holds and the patch to
            // green is refused.
            Assert.Throws<ConditionalUpdateException>(() => _client.SetKeyValue("rules/conditions", new Dictionary<string, object> { ["Color"] = "green" }, isBlue));
        }

        [Fact]
        public void Calls_the_store_refuses_are_exceptions_named_by_its_error_type()
        {
            Hkmv.Set<JToken>("rules/errors/parent/child", new { V = 1 });
            // Deleting a key that has a child fails with false as the second argument, throwing a
            // plain Exception whose message is the store's error type, Conflict. With true, the
            // delete succeeds.
            Assert.Equal("Conflict", Assert.Throws<Exception>(() => Hkmv.Delete<JToken>("rules/errors/parent", false)).Message);
            Assert.NotNull(Hkmv.Delete<JToken>("rules/errors/parent", true));

            // A client signing with a newly generated key that the host does not know fails with
            // Unauthorized.
            var stranger = _standIn.Client(System.Security.Cryptography.RSA.Create(2048).ExportRSAPrivateKeyPem());
            Assert.Equal("Unauthorized", Assert.Throws<Exception>(() => stranger.GetKeyValue("rules/errors", 0)).Message);
        }

        [Fact]
        public void Only_a_service_key_signs_requests()
        {
            // A profile with no service key is refused by the constructor. A bearer-only profile
            // constructs, but its first request, Ping, throws ArgumentException.
            Assert.Throws<ArgumentException>(() => new HierarchicalKeyMultiValueClient(_standIn.BaseUri, "cp1", new ObviNexAuthenticationProfile { InMemoryOnly = true }));
            var bearerOnly = new HierarchicalKeyMultiValueClient(_standIn.BaseUri, "cp1", new ObviNexAuthenticationProfile { BearerToken = "t", CustomerId = "acme", InMemoryOnly = true });
            Assert.Throws<ArgumentException>(() => bearerOnly.Ping());
        }
    }
}
