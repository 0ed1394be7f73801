/*
 * Groups connection settings for an identity provider instance: an auth domain name, a provider
 * type string, and one nested settings object for each of adaptive authentication, Azure AD,
 * gateway, Google, Okta and SAML. Each object can be null on its own.
 */
namespace Obrotro.CloudServices.Cws.ApiClient.Models.IdentityProviders
{
    public sealed class IdpInstanceConnectModel
    {
        public AdaptiveAuthenticationConnectionModel AdaptiveAuthenticationConnectionDetails { get; set; }

        public string AuthDomainName { get; set; }

        public AzureAdConnectionSettings AzureAd { get; set; }

        public GatewayConnectionModel GatewayConnectionDetails { get; set; }

        public GoogleConnectionModel GoogleConnectionModel { get; set; }

        public string IdentityProviderType { get; set; }

        public OktaConnectionModel OktaConnectionModel { get; set; }

        public SamlConnectionModel SamlConnectionModel { get; set; }
    }
}
