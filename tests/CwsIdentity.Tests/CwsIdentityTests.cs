/*
 * Runs the CwsIdentity provider against HTTP endpoints served by the shared StandIn class fixture.
 * Each test seeds forests, domains, users or tickets by posting JSON through StandIn.Send,
 * initializes a provider from Settings built under its own path prefix, and then checks the
 * provider's lookups and what it wrote back, read with StandIn.Get. xUnit's IClassFixture gives
 * every test in the class the same StandIn instance, so seeded data persists between tests. The
 * distinct prefixes ("a/" to "e/") keep each test's data apart. Start seeds a forest, a domain and
 * a user before Initialize, so the lookups have something to find.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using Obrotro.CloudServices.ServiceRuntime.ApiClient;
using Obrotro.Fma.Sdk.Identity.Cws;
using Obrotro.Fma.Sdk.Identity.Interface;
using Xunit;

namespace CwsIdentity.Tests
{
    /// <summary>IDENTITY: the CWS identity plug-in (095 CwsIdentity) looking identities up in the cloud stand-in.</summary>
    public sealed class CwsIdentityTests : IClassFixture<StandIn>
    {
        private readonly StandIn _standIn;

        public CwsIdentityTests(StandIn standIn) => _standIn = standIn;

        /// <summary>
        /// Builds the provider settings for one prefix: the identity, ticketing, directory and cws
        /// endpoints all sit under BaseUri + prefix, so prefix "a/" gives BaseUri + "a/identity/",
        /// while DDCUri stays the bare BaseUri. The flags are passed as the strings "true", not
        /// bools, and only ServiceKeyParameters is an object; callers may add or remove keys before
        /// Initialize, as the paging and missing-TicketingUri tests do.
        /// </summary>
        private Dictionary<string, object> Settings(string prefix) => new Dictionary<string, object>
        {
            ["IdentityUri"] = _standIn.BaseUri + prefix + "identity/",
            ["TicketingUri"] = _standIn.BaseUri + prefix + "ticketing/",
            ["DirectoryUri"] = _standIn.BaseUri + prefix + "directory/",
            ["CwsUri"] = _standIn.BaseUri + prefix + "cws/",
            ["DDCUri"] = _standIn.BaseUri,
            ["CustomerId"] = "cust1",
            ["DisableDomainCache"] = "true",
            ["DisableTenantCredentialsCache"] = "true",
            ["ServiceKeyParameters"] = new ServiceKeyParameters { ServiceName = "fma", InstanceId = "i1", SigningKey = Convert.ToBase64String(new byte[32]) },
        };

        /// <summary>
        /// Posts the forest, then a domain under the forest's path, then a user under the domain's
        /// path, and only then creates and initializes the provider; the caller owns the returned
        /// provider and disposes it with using.
        /// </summary>
        private Obrotro.Fma.Sdk.Identity.Cws.CwsIdentity Start(string prefix)
        {
            _standIn.Send(HttpMethod.Post, prefix + "identity/forests", "{\"Id\":\"contoso.com\",\"ForestName\":\"contoso.com\",\"Provider\":\"AD\"}");
            // The NetBiosName CONTOSO is the name GetDomain is asked for in the first test, and
            // this SecurityId is the prefix of the seeded user's SID.
            _standIn.Send(HttpMethod.Post, prefix + "identity/forests/contoso.com/domains",
                "{\"Id\":\"contoso.com\",\"Name\":\"contoso.com\",\"DomainName\":\"contoso.com\",\"ForestName\":\"contoso.com\",\"NetBiosName\":\"CONTOSO\",\"SecurityId\":\"S-1-5-21-1-2-3\"}");
            // This user has both a SecurityId and a UserPrincipalName; test b later posts a user
            // without a SecurityId to show the other case.
            _standIn.Send(HttpMethod.Post, prefix + "identity/forests/contoso.com/domains/contoso.com/users",
                "{\"Id\":\"S-1-5-21-1-2-3-1104\",\"SecurityId\":\"S-1-5-21-1-2-3-1104\",\"AccountName\":\"ann\",\"UserPrincipalName\":\"ann@contoso.com\",\"DomainName\":\"contoso.com\",\"ForestName\":\"contoso.com\"}");
            var identity = new Obrotro.Fma.Sdk.Identity.Cws.CwsIdentity();
            identity.Initialize(Settings(prefix));
            return identity;
        }

        [Fact]
        public void Lookups_FindForestDomainAndUser()
        {
            using var identity = Start("a/");

            // Domains is filled only because ForestProperties.Domains is requested; the forest's
            // single domain comes back as its name string.
            Assert.Equal(new[] { "contoso.com" }, identity.GetForest("contoso.com", ForestProperties.Name | ForestProperties.Domains).Domains);
            // The domain is looked up by its NetBIOS name and answers with its DNS name and its
            // forest's name.
            var domain = identity.GetDomain("CONTOSO", DomainProperties.Name | DomainProperties.Forest);
            Assert.Equal(("contoso.com", "contoso.com"), (domain.Name, domain.Forest));
            var user = identity.GetUser("contoso.com", "contoso.com", "S-1-5-21-1-2-3-1104", UserProperties.SamName | UserProperties.PrincipalName);
            // SamName is composed from the domain's NetBIOS name and the account name: "CONTOSO" +
            // "\\" + "ann".
            Assert.Equal(("CONTOSO\\ann", "ann@contoso.com"), (user.SamName, user.PrincipalName));
        }

        [Fact]
        public void Lookups_MissingOrSidlessUserIsNotFound_UnknownDomainFailsTheLookup()
        {
            using var identity = Start("b/");

            // A SID with no seeded user surfaces as CwsIdentityException carrying the HTTP status,
            // here 404, rather than as IdentityNotFoundException.
            var missing = Assert.Throws<CwsIdentityException>(() => identity.GetUser("contoso.com", "contoso.com", "S-1-5-21-1-2-3-9999", UserProperties.SamName));
            Assert.Equal(HttpStatusCode.NotFound, missing.StatusCode);
            // An unknown NetBIOS name fails as IdentityLookupFailureException, a different type
            // from the not-found cases around it.
            Assert.Throws<IdentityLookupFailureException>(() => identity.GetDomain("FABRIKAM", DomainProperties.Name));

            // A user the service returns without a SID counts as not there.
            _standIn.Send(HttpMethod.Post, "b/identity/forests/contoso.com/domains/contoso.com/users", "{\"Id\":\"bob\",\"AccountName\":\"bob\"}");
            // Unlike the 9999 lookup above, the record exists here, and the provider reports
            // IdentityNotFoundException itself instead of a status-bearing CwsIdentityException.
            Assert.Throws<IdentityNotFoundException>(() => identity.GetUser("contoso.com", "contoso.com", "bob", UserProperties.SamName));
        }

        [Fact]
        public void DirectoryUserWithoutAnOidClaimConvertsWithNoClaims()
        {
            // The Identity map holds only a "sid" entry and no "oid" entry, so the conversion has
            // no claim to take.
            var ccUser = new Obrotro.CloudServices.Directory.Api.Client.Models.UserModel
            {
                Identity = new Dictionary<string, string> { ["sid"] = "ad/S-1-5-21-1-2-3-1104" },
                DirectoryContext = new Obrotro.CloudServices.Directory.Api.Client.DirectoryContextAd { Forest = "contoso.com", Domain = "contoso.com" },
            };

            var user = ccUser.ConvertToXdUserModel(null);

            // Sid also comes back null, even though the map holds an "ad/"-prefixed sid, while
            // ForestName is taken from the DirectoryContext.
            Assert.Equal((null, null, "contoso.com"), (user.IdentityClaims, user.Sid, user.ForestName));
        }

        [Fact]
        public void GetForest_WithAdminAndAllForestDomains_PagesWithAFreshSingleUseTicketEach()
        {
            _standIn.Send(HttpMethod.Post, "e/identity/forests", "{\"Id\":\"big.com\",\"ForestName\":\"big.com\",\"Provider\":\"AD\"}");
            // Seeds 250 domains, d0.big.com to d249.big.com, so a full domain listing cannot come
            // back in a single page.
            for (var i = 0; i < 250; i++)
            {
                _standIn.Send(HttpMethod.Post, "e/identity/forests/big.com/domains",
                    $"{{\"Id\":\"d{i}.big.com\",\"Name\":\"d{i}.big.com\",\"ForestName\":\"big.com\",\"NetBiosName\":\"D{i}\",\"SecurityId\":\"S-1-5-21-9-9-{i}\"}}");
            }
            var settings = Settings("e/");
            // CacheAllForestDomains is set only here and must be in the dictionary before
            // Initialize reads it.
            settings["CacheAllForestDomains"] = "true";
            using var identity = new Obrotro.Fma.Sdk.Identity.Cws.CwsIdentity();
            identity.Initialize(settings);

            // The empty string is the NetworkCredential user name and only its SecurePassword is
            // used; passing an admin name and password is what makes this lookup create tickets.
            var forest = identity.GetForest("big.com", ForestProperties.Name | ForestProperties.Domains, "admin", new NetworkCredential("", "Secret1!").SecurePassword);

            // Pages of 100, 100 and 50, each request unlocked by its own ticket.
            Assert.Equal(250, forest.Domains.Length);
            // The count comes from the Items array the ticketing endpoint returns after the
            // lookup, so it counts the tickets that remain stored.
            Assert.Equal(3, ((JArray)JObject.Parse(_standIn.Get("e/ticketing/tickets"))["Items"]).Count);
        }

        [Fact]
        public void Initialize_NeedsIdentityAndTicketingUris_AndLookupsNeedInitialize()
        {
            using var identity = new Obrotro.Fma.Sdk.Identity.Cws.CwsIdentity();
            // A provider that was never initialized refuses lookups with
            // IdentityProviderNotInitializedException.
            Assert.Throws<IdentityProviderNotInitializedException>(() => identity.GetForest("contoso.com", ForestProperties.Name));

            var settings = Settings("c/");
            settings.Remove("TicketingUri");
            // Initialize without TicketingUri fails with the same exception type, wrapping an
            // ArgumentNullException, and leaves IsInitialized false.
            var error = Assert.Throws<IdentityProviderNotInitializedException>(() => identity.Initialize(settings));
            Assert.IsType<ArgumentNullException>(error.InnerException);
            Assert.False(identity.IsInitialized);
        }

        [Fact]
        public void StorePassword_KeepsOnlyTheEncryptedPasswordUnderAnIdThatIsNotTheKey()
        {
            using var identity = Start("d/");

            // StorePassword returns a key, and the single ticket it creates is checked below
            // against that key and against the plain password text.
            var key = identity.StorePassword(new NetworkCredential("", "Secret1!").SecurePassword, true, 0, null);
            var ticket = (JObject)Assert.Single(JObject.Parse(_standIn.Get("d/ticketing/tickets"))["Items"]);
            Assert.NotEqual(key, (string)ticket["Id"]);
            Assert.DoesNotContain("Secret1!", ticket.ToString());
            Assert.Equal(1, (int)ticket["Type"]); // single use

            // Removal goes by the ticket's Id, not by the returned key, and afterwards the ticket
            // list is empty.
            Assert.True(identity.RemovePassword((string)ticket["Id"], null));
            Assert.Empty(JObject.Parse(_standIn.Get("d/ticketing/tickets"))["Items"]);
        }
    }
}
