/*
 * Turns incoming credentials into identities in two ways: real HTTP calls to the whoami endpoint
 * under StandIn.ServiceUri, and direct validation through a handle wrapper obtained for
 * StandIn.ControlPlane. Headers come from StandIn.Sign, the ObviNex client HMAC value and
 * ObviNexRequestSigner, and bearer tokens come from TokenHelper. ProcessValidatedRequestAsync then
 * turns a validated result into a principal for customer "root", and the claims it carries depend
 * on the IdentityValidationContext. Users and policy sets are posted to StandIn.CloudUri before
 * their tokens are issued, so validation can find them.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging.Abstractions;
using Obrotro.CloudServices.Security.CCAuth;
using Obrotro.CloudServices.Security.CCAuth.Net;
using Obrotro.CloudServices.Security.CCAuth.Security;
using Obrotro.Xaxd.Authentication.EvleVia;
using Obrotro.Xaxd.Authentication.Interfaces;
using Obrotro.Xaxd.Authentication.Profiles;
using Obrotro.Xaxd.Signer.Client;
using Obrotro.Xaxd.Wcf.Client.Core;
using Xunit;

namespace AuthHandlers.Tests
{
    /// <summary>Signed requests checked by 041's CWSAuth scheme and 042's handles against the cloud stand-in.</summary>
    public class AuthTests : IClassFixture<StandIn>
    {
        /// <summary>
        /// The default context for ValidateAsync: customer "root", matching the customer id later
        /// given to ProcessValidatedRequestAsync, with only admin claims fetched, so user and
        /// directory claims stay absent.
        /// </summary>
        private static readonly IdentityValidationContext Root = new IdentityValidationContext { CustomerId = "root", FetchAdminClaims = true };
        private readonly StandIn _standIn;
        private readonly ICCAuthHandleWrapper _handle;

        public AuthTests(StandIn standIn)
        {
            _standIn = standIn;
            // xUnit creates a new class instance for each test, so each test gets its own handle
            // for the shared control plane.
            _handle = new ObviNexAuthHandles(NullLogger<ObviNexAuthHandles>.Instance).Get(standIn.ControlPlane);
        }

        /// <summary>
        /// new Uri(base, relative) resolves path against ServiceUri; if ServiceUri lacked a
        /// trailing slash, its last segment would be replaced by path.
        /// </summary>
        private Uri Url(string path) => new Uri(_standIn.ServiceUri, path);

        /// <summary>
        /// The request message is always a GET to the absolute URL of path, so a header validates
        /// only if it was signed for GET and that same URL.
        /// </summary>
        private Task<IIdentityValidationResult> ValidateAsync(string header, string path, IdentityValidationContext context = null)
            => _handle.ValidateIdentityAsync(header, new RequestMessage { Method = RequestMethod.GET, Uri = Url(path).AbsoluteUri }, context ?? Root);

        [Fact]
        public async Task A_signed_request_is_authenticated_by_the_CWSAuth_scheme_and_a_bad_signature_is_refused()
        {
            using var http = new HttpClient();
            var request = new HttpRequestMessage(HttpMethod.Get, Url("whoami"));
            // Caller's name is signed with Caller's key, and the endpoint answers with the
            // authenticated name.
            request.Headers.TryAddWithoutValidation("Authorization", StandIn.Sign(StandIn.Caller, _standIn.CallerKey, HttpMethod.Get, Url("whoami")));
            var response = await http.SendAsync(request);
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            Assert.Equal(StandIn.Caller, await response.Content.ReadAsStringAsync());

            request = new HttpRequestMessage(HttpMethod.Get, Url("whoami"));
            // The same name signed with OtherKey no longer matches, which gives 401, as distinct
            // from the 403 for a missing header below.
            request.Headers.TryAddWithoutValidation("Authorization", StandIn.Sign(StandIn.Caller, _standIn.OtherKey, HttpMethod.Get, Url("whoami")));
            Assert.Equal(HttpStatusCode.Unauthorized, (await http.SendAsync(request)).StatusCode);
            // No Authorization header: the anonymous principal is not authenticated, so it is refused.
            Assert.Equal(HttpStatusCode.Forbidden, (await http.GetAsync(Url("whoami"))).StatusCode);

            // The HMAC form of the WCF clients (127), a header value the HTTP transport accepts.
            request = new HttpRequestMessage(HttpMethod.Get, Url("whoami"));
            request.Headers.Add("Authorization", ObviNexAuthClientEndpointBehavior.CreateAuthorizationValue(
                new ObviNexAuthenticationProfile { ServiceName = StandIn.HmacService, InstanceId = "i-3", ServiceKey = StandIn.HmacKey, InMemoryOnly = true }, "GET", Url("whoami")));
            // EnsureSuccessStatusCode throws on a refused request, so the body is compared only
            // after authentication succeeded.
            Assert.Equal(StandIn.HmacService, await (await http.SendAsync(request)).EnsureSuccessStatusCode().Content.ReadAsStringAsync());
        }

        [Fact]
        public async Task A_validated_service_key_becomes_a_service_principal()
        {
            // The header is signed for path "x" and validated for that same path; Other signs with
            // its own key.
            var result = await ValidateAsync(StandIn.Sign(StandIn.Other, _standIn.OtherKey, HttpMethod.Get, Url("x")), "x");
            Assert.Equal(AuthorizationCode.Ok, result.AuthorizationCode);
            var principal = await result.ProcessValidatedRequestAsync(_standIn.ControlPlane, "root");
            Assert.Equal(StandIn.Other, principal.Identity.Name);
            // A service key gives both the Service role and the SingleTenantService role.
            Assert.True(principal.IsInRole("Service") && principal.IsInRole("SingleTenantService"));
        }

        [Fact]
        public async Task The_HMAC_header_of_the_request_signer_is_checked_with_the_registered_key()
        {
            // Builds a CloudServiceKey profile for the HMAC service with the given key and returns
            // only the Authorization header that the signer produces.
            async Task<string> SignAsync(string key)
            {
                var signer = new ObviNexRequestSigner(new ObviNexAuthenticationProfile
                {
                    ServiceName = StandIn.HmacService, InstanceId = "i-2", ServiceKey = key, ProfileType = ObviNexProfileType.CloudServiceKey, InMemoryOnly = true
                });
                return (await signer.SignAsync(HttpMethod.Get, Url("h"))).Single(h => h.Key == "Authorization").Value;
            }

            var result = await ValidateAsync(await SignAsync(StandIn.HmacKey), "h");
            Assert.Equal(AuthorizationCode.Ok, result.AuthorizationCode);
            // Service name and instance id are read back from the header; "i-2" is the InstanceId
            // set in SignAsync.
            Assert.Equal(("hmacsvc", "i-2"), (result.ServiceName, result.ServiceInstanceId));
            // A key other than StandIn.HmacKey still signs a well-formed header, and validation
            // refuses it as InvalidServiceKey.
            Assert.Equal(AuthorizationCode.InvalidServiceKey, (await ValidateAsync(await SignAsync("d3Jvbmc="), "h")).AuthorizationCode);
        }

        [Fact]
        public async Task A_bearer_user_without_user_claims_becomes_a_user_principal_without_the_universal_claim()
        {
            var token = await TokenHelper.GetBearerTokenAsync(_standIn.RouteTemplate, "client1", "secret", "tx-1");
            var principal = await (await ValidateAsync("CWSAuth bearer=" + token, "b")).ProcessValidatedRequestAsync(_standIn.ControlPlane, "root");
            Assert.Equal("client1", principal.Identity.Name);
            Assert.True(principal.IsInRole("User"));
            // Root does not ask for user claims, so no universal claim is added.
            Assert.Null(principal.FindFirst(CwcAuthConstants.UniversalClaim));
        }

        [Fact]
        public async Task A_bearer_users_claims_come_from_the_user_the_token_was_issued_for()
        {
            using (var http = new HttpClient())
            {
                // Registers user u7 under customer root, with one Oid group and one Sid group,
                // before its token is issued.
                var user = "{\"Identity\":{\"Oid\":\"u7\",\"Upn\":\"ann@contoso.com\"},\"DirectoryContext\":{\"Forest\":\"contoso.com\",\"Domain\":\"contoso.com\"},\"Groups\":[{\"Oid\":\"g1\"},{\"Sid\":\"S-1-5-21-9\"}]}";
                (await http.PostAsync(new Uri(_standIn.CloudUri, "root/directory/users"), new StringContent(user, Encoding.UTF8, "application/json"))).EnsureSuccessStatusCode();
            }

            var token = await TokenHelper.GetBearerTokenAsync(_standIn.RouteTemplate, "u7", "secret", "tx-3");
            // This context fetches user claims, groups and directory claims instead of Root's
            // admin claims.
            var result = await ValidateAsync("CWSAuth bearer=" + token, "c", new IdentityValidationContext { CustomerId = "root", FetchUserClaims = true, FetchUserGroups = true, FetchDirectoryClaims = true });
            var principal = await result.ProcessValidatedRequestAsync(_standIn.ControlPlane, "root");

            // Identity.Name is the Upn of the posted user, not the client id u7 the token was
            // issued to.
            Assert.Equal("ann@contoso.com", principal.Identity.Name);
            Assert.Equal("root", principal.FindFirst(CwcAuthConstants.CustomerIdClaim).Value);
            // The universal claim is lower-cased JSON, and each group id is prefixed "OID:" or
            // "SID:" according to its kind.
            Assert.Equal("{\"user\":{\"oid\":\"u7\",\"upn\":\"ann@contoso.com\"},\"directory\":{\"forest\":\"contoso.com\",\"domain\":\"contoso.com\"},\"groups\":[{\"oid\":\"OID:g1\"},{\"sid\":\"SID:S-1-5-21-9\"}]}",
                principal.FindFirst(CwcAuthConstants.UniversalClaim).Value);
        }

        [Fact]
        public async Task A_customer_administrator_gets_the_administrator_claim_and_its_groups_joined()
        {
            using (var http = new HttpClient())
            {
                // A policy set for admin1 that grants an admin permission scoped to customer
                // c_root.
                var policySet = "{\"Id\":\"admin1\",\"Type\":\"User\",\"Policies\":[{\"Permissions\":[\"CC:Admin:RalveVan:*\"],\"Scopes\":[\"CC:c_root:RalveVan:*:*\"]}]}";
                (await http.PostAsync(new Uri(_standIn.CloudUri, "policysets/policySets"), new StringContent(policySet, Encoding.UTF8, "application/json"))).EnsureSuccessStatusCode();
                var user = "{\"Identity\":{\"Oid\":\"admin1\"},\"Groups\":[{\"Oid\":\"g1\"},{\"Oid\":\"g2\"}]}";
                (await http.PostAsync(new Uri(_standIn.CloudUri, "root/directory/users"), new StringContent(user, Encoding.UTF8, "application/json"))).EnsureSuccessStatusCode();
            }

            // Root's FetchAdminClaims makes validation read admin1's policy set and its groups.
            var result = await ValidateAsync("CWSAuth bearer=" + await TokenHelper.GetBearerTokenAsync(_standIn.RouteTemplate, "admin1", "secret", "tx-2"), "p");
            var principal = await result.ProcessValidatedRequestAsync(_standIn.ControlPlane, "root");
            Assert.Equal("Customer", principal.FindFirst(CwcAuthConstants.AdministratorClaim).Value);
            // The AdministratorClaimGroups claim is the admin groups joined with commas; admin1
            // was posted with g1 and g2, so there are two.
            Assert.Equal(string.Join(",", result.AdminClaims.Groups), principal.FindFirst(CwcAuthConstants.AdministratorClaimGroups).Value);
            Assert.Equal(2, result.AdminClaims.Groups.Count);
        }
    }
}
