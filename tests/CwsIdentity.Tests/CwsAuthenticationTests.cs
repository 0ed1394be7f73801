/*
 * Tests CwsAuthentication signing and validating headers against a StandIn host that the whole
 * class shares through IClassFixture. The constructor registers a fresh 2048-bit RSA private key
 * as the fma service key on the host. Start initializes a plug-in that signs with that same key,
 * so the headers it generates verify against the host's record. Tests then vary the target URI,
 * the method, the settings and the initialization keys, and check which AuthorizationCode comes
 * back.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Security.Cryptography;
using Obrotro.CloudServices.ServiceRuntime.ApiClient;
using Obrotro.Fma.Sdk.Identity.Cws;
using Obrotro.Fma.Sdk.Identity.Interface;
using Xunit;

namespace CwsIdentity.Tests
{
    /// <summary>IDENTITY: the CWS authentication plug-in (095 CwsAuthentication) validating requests through the CCAuth stand-in.</summary>
    public sealed class CwsAuthenticationTests : IClassFixture<StandIn>
    {
        private readonly StandIn _standIn;
        /// <summary>
        /// xUnit creates a new instance for each test, so each test gets a new key, and the
        /// constructor's PUT makes it the key the host holds.
        /// </summary>
        private readonly string _key = RSA.Create(2048).ExportPkcs8PrivateKeyPem();

        public CwsAuthenticationTests(StandIn standIn)
        {
            _standIn = standIn;
            _standIn.Send(HttpMethod.Put, "api/trust/v1/service_keys/fma", new Newtonsoft.Json.Linq.JObject { ["serviceKey"] = _key }.ToString());
        }

        private CwsAuthentication Start()
        {
            var auth = new CwsAuthentication();
            // Tenant and RoutingTemplateUri must both be present for signing to work.
            // ServiceKeyParameters supplies the signer identity that validation reports back as
            // ServiceName and InstanceId.
            auth.Initialize(new Dictionary<string, object>
            {
                ["Tenant"] = "cust1",
                ["RoutingTemplateUri"] = _standIn.BaseUri + "[service]/[customer]",
                ["ServiceKeyParameters"] = new ServiceKeyParameters { ServiceName = "fma", InstanceId = "i1", SigningKey = _key },
            });
            return auth;
        }

        [Fact]
        public void SignedRequest_IsAcceptedForTheRequestItWasSignedFor()
        {
            using var auth = Start();
            var target = new Uri(_standIn.BaseUri + "identity/forests");
            var header = auth.GenerateAuthenticationHeader(target);

            // The header binds the exact URI and method: the same header is rejected with
            // InvalidServiceKey for another path or for DELETE.
            var result = auth.AuthenticateHeader(header, new AuthenticationSettings(), target, HttpMethod.Get);
            Assert.Equal((AuthorizationCode.Ok, "fma", "i1", true), (result.AuthorizationCode, result.ServiceName, result.InstanceId, result.isSelf));
            Assert.Equal(AuthorizationCode.InvalidServiceKey, auth.AuthenticateHeader(header, new AuthenticationSettings(), new Uri(_standIn.BaseUri + "identity/users"), HttpMethod.Get).AuthorizationCode);
            Assert.Equal(AuthorizationCode.InvalidServiceKey, auth.AuthenticateHeader(header, new AuthenticationSettings(), target, HttpMethod.Delete).AuthorizationCode);
        }

        [Fact]
        public void EscapedRequestUri_IsRetriedWithItsEscapesDecoded()
        {
            using var auth = Start();
            var header = auth.GenerateAuthenticationHeader(new Uri(_standIn.BaseUri + "identity/forests(contoso)"));

            // The header is signed for the literal parentheses but presented with %28 and %29. It
            // still validates because the failed match is retried with the escapes decoded.
            Assert.True(auth.AuthenticateHeader(header, new AuthenticationSettings(), new Uri(_standIn.BaseUri + "identity/forests%28contoso%29"), HttpMethod.Get).IsAuthorized);
        }

        [Fact]
        public void WithoutTenantAndRoutingTemplate_NothingIsSignedOrAccepted()
        {
            using var signer = Start();
            var target = new Uri(_standIn.BaseUri + "identity/forests");
            var header = signer.GenerateAuthenticationHeader(target);

            using var auth = new CwsAuthentication();
            // RoutingTemplateUri is missing here, so generation yields an empty string. Validating
            // a header that another instance signed returns InternalError rather than a key
            // failure.
            auth.Initialize(new Dictionary<string, object> { ["Tenant"] = "cust1" });
            Assert.Equal(string.Empty, auth.GenerateAuthenticationHeader(target));
            Assert.Equal(AuthorizationCode.InternalError, auth.AuthenticateHeader(header, new AuthenticationSettings(), target, HttpMethod.Get).AuthorizationCode);
        }

        [Fact]
        public void BearerToken_NeedsAPolicyForTheCustomer_WhichTheCallersCustomerIdOverrides()
        {
            using var auth = Start();
            var target = new Uri(_standIn.BaseUri + "identity/forests");
            // This overload takes a user, a secret and a number, and produces a CWSAuth bearer
            // header instead of a signed one.
            var header = auth.GenerateAuthenticationHeader(new Uri(_standIn.BaseUri + "trust/cust1/"), "admin1", "s3cret", 10000);
            Assert.StartsWith("CWSAuth bearer=", header);

            // With user access checks on, the bearer is Forbidden while no policy set grants the
            // user anything. Turning EnableUserAccessCheck off accepts the same header.
            Assert.Equal(AuthorizationCode.Forbidden, auth.AuthenticateHeader(header, new AuthenticationSettings(), target, HttpMethod.Get).AuthorizationCode);
            Assert.Equal(AuthorizationCode.Ok, auth.AuthenticateHeader(header, new AuthenticationSettings { EnableUserAccessCheck = false }, target, HttpMethod.Get).AuthorizationCode);

            // The routing template loses its customer segment, so the policy sets are read at policysets/.
            _standIn.Send(HttpMethod.Post, "policysets/policySets",
                "{\"Id\":\"admin1\",\"Type\":\"User\",\"Policies\":[{\"Permissions\":[\"CC:Admin:RalveVan:Full\"],\"Scopes\":[\"CC:c_cust1:RalveVan:*:*\"]}]}");
            // The posted policy grants a Full permission with a scope naming c_cust1, so the check
            // now passes and reports the customer and user. Setting CustomerId to cust2 overrides
            // the customer and gives InvalidCustomer.
            var result = auth.AuthenticateHeader(header, new AuthenticationSettings(), target, HttpMethod.Get);
            Assert.Equal((AuthorizationCode.Ok, "cust1", "admin1"), (result.AuthorizationCode, result.CustomerId, result.UserId));
            Assert.Equal(AuthorizationCode.InvalidCustomer, auth.AuthenticateHeader(header, new AuthenticationSettings { CustomerId = "cust2" }, target, HttpMethod.Get).AuthorizationCode);
        }
    }
}
