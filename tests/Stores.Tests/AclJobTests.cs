/*
 * Checks that an access check gives the same answers from two backends. FileClient writes an ACL
 * file and a policy file into a fresh temporary directory and builds a file-backed client from a
 * configuration that names them. The first test probes that client with allowed and refused paths
 * and verbs. The second stores an equivalent ACL through the shared fixture's server and probes it
 * the same way. A granted check simply completes, and a refused one throws
 * UnauthorizedAccessException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Obrotro.Xaxd.Cloud.AclStore;
using Xunit;

namespace Stores.Tests
{
    /// <summary>An ACL check answered from ACL and policy files (file backend, offline), and from the stand-in's ACL store (http backend).</summary>
    public class AclJobTests : IClassFixture<StandInFixture>
    {
        /// <summary>
        /// xUnit creates one fixture for the whole class, so an ACL stored in one test is still on
        /// the server for any later test in this class.
        /// </summary>
        private readonly StandInFixture _standIn;

        public AclJobTests(StandInFixture standIn) => _standIn = standIn;

        /// <summary>
        /// Each call creates a new temporary directory, so file-backend tests never read each
        /// other's definitions.
        /// </summary>
        private static IClient FileClient()
        {
            var dir = Directory.CreateTempSubdirectory("acl").FullName;
            File.WriteAllText(Path.Combine(dir, "acls.json"), @"[
  { ""identity"": ""svc1"", ""linkedIdentity"": null, ""provider"": ""cwc"", ""type"": ""Service"", ""disabled"": false,
    ""permissions"": { ""registry"": { ""read"": [ ""/sites/**"", ""-/sites/secret/*"" ] } },
    ""associatedPolicies"": [ { ""name"": ""writer"", ""priority"": 1, ""expiresAt"": ""2099-01-01T00:00:00Z"", ""isExpired"": false, ""parameters"": { ""site"": ""a"" } } ] }
]");
            File.WriteAllText(Path.Combine(dir, "policies.json"), @"[
  { ""name"": ""writer"", ""description"": null, ""parameters"": [ { ""name"": ""site"", ""required"": true, ""defaultValue"": null, ""description"": null, ""type"": ""String"" } ], ""permissions"": { ""registry"": { ""write"": [ ""/sites/{site}/*"" ] } } }
]");
            // The base URI ends in "/" so that relative names resolve inside the directory;
            // without it, Uri resolution would replace the directory's last segment.
            var configuration = new AclStoreClientConfiguration { BaseAddress = new Uri(dir + "/"), BackendType = AclStoreClientBackendType.File, ProviderPath = "tenants" };
            // These two entries name the files written above, so they must match those file names.
            configuration.ExtendedConfiguration["AclDefinitions"] = "acls.json";
            configuration.ExtendedConfiguration["PolicyDefinitions"] = "policies.json";
            return configuration.GetAclStoreClient();
        }

        [Fact]
        public async Task Access_is_granted_by_acl_paths_and_linked_policies_and_denied_otherwise()
        {
            var client = FileClient();
            // Setting BackendType to File is what makes the configuration produce the file-backed
            // client type.
            Assert.IsType<ClientWithFileBackend>(client);

            await client.CheckAccessAsync("registry", null, "/sites/a/vm1", "SVC1", "cwc", new[] { "read" }, null);
            await client.CheckAccessAsync("registry", null, "/sites/a/vm1", "svc1", "cwc", new[] { "write" }, null);

            await Assert.ThrowsAsync<UnauthorizedAccessException>(() => client.CheckAccessAsync("registry", null, "/sites/b/vm1", "svc1", "cwc", new[] { "write" }, null));
            await Assert.ThrowsAsync<UnauthorizedAccessException>(() => client.CheckAccessAsync("registry", null, "/sites/secret/x", "svc1", "cwc", new[] { "read" }, null));
            // An identity with no ACL is refused rather than treated as empty.
            await Assert.ThrowsAsync<UnauthorizedAccessException>(() => client.CheckAccessAsync("registry", null, "/sites/a/vm1", "svc2", "cwc", new[] { "read" }, null));
        }

        [Fact]
        public async Task Over_http_access_is_granted_by_the_stored_acl_and_denied_otherwise()
        {
            // No BackendType is set here, so requests go to the fixture's server signed by its
            // signer.
            var client = new AclStoreClientConfiguration { BaseAddress = new Uri(_standIn.BaseUri), RequestSigner = _standIn.Signer(), ProviderPath = "tenants" }.GetAclStoreClient();
            // The stored ACL has the same read patterns as the file but links no policy, so the
            // write check below is refused.
            await client.NewAclAsync("tenants", new AclBase { Identity = "svc1", Provider = "cwc", Type = AclType.Service,
                Permissions = new Dictionary<string, IDictionary<string, ICollection<string>>> { ["registry"] = new Dictionary<string, ICollection<string>> { ["read"] = new[] { "/sites/**", "-/sites/secret/*" } } } });

            await client.CheckAccessAsync("registry", null, "/sites/a/vm1", "SVC1", "cwc", new[] { "read" }, null);

            await Assert.ThrowsAsync<UnauthorizedAccessException>(() => client.CheckAccessAsync("registry", null, "/sites/secret/x", "svc1", "cwc", new[] { "read" }, null));
            await Assert.ThrowsAsync<UnauthorizedAccessException>(() => client.CheckAccessAsync("registry", null, "/sites/a/vm1", "svc1", "cwc", new[] { "write" }, null));
            await Assert.ThrowsAsync<UnauthorizedAccessException>(() => client.CheckAccessAsync("registry", null, "/sites/a/vm1", "svc2", "cwc", new[] { "read" }, null));
        }
    }
}
