/*
 * Request body for connecting an identity provider instance: one required provider type string
 * plus an optional auth domain name and optional connection blocks for Adaptive Authentication,
 * Azure AD, a gateway, Google, Okta and SAML. Every property carries Sanitize, and the nested
 * blocks bring their own rules; nothing in this class ties a given provider type to the block it
 * needs.
 */
using Obrotro.CloudServices.ApiModels.Validation;
using Obrotro.CloudServices.ApiModels.Sanitize;
using System.ComponentModel.DataAnnotations;

namespace Obrotro.CloudServices.Cws.Api.IdentityProvidersModels
{
    public sealed class IdpInstanceConnectModel
    {
        [Sanitize]
        public AdaptiveAuthenticationConnectionModel AdaptiveAuthenticationConnectionDetails { get; set; }

        [Sanitize]
        [Identifier]
        public string AuthDomainName { get; set; }

        [Sanitize]
        public AzureAdConnectionSettings AzureAd { get; set; }
        
        [Sanitize]
        public GatewayConnectionModel GatewayConnectionDetails { get; set; }
        
        [Sanitize]
        public GoogleConnectionModel GoogleConnectionModel { get; set; }

        /// <summary>
        /// The only required member, so a body holding just this value still passes the attributes
        /// in this class.
        /// </summary>
        [Required]
        [Sanitize]
        [Identifier]
        public string IdentityProviderType { get; set; }
        
        [Sanitize]
        public OktaConnectionModel OktaConnectionModel { get; set; }
        
        [Sanitize]
        public SamlConnectionModel SamlConnectionModel { get; set; }

        /// <summary>
        /// Fills every block at once; the namespace-qualified names point at the nested model types
        /// instead of the same-named properties of this class.
        /// </summary>
        internal static IdpInstanceConnectModel Sample => new IdpInstanceConnectModel()
        {
            AdaptiveAuthenticationConnectionDetails = AdaptiveAuthenticationConnectionModel.Sample,
            AuthDomainName = "MyAuthDomainName",
            AzureAd = AzureAdConnectionSettings.Sample,
            GatewayConnectionDetails = GatewayConnectionModel.Sample,
            GoogleConnectionModel = Api.IdentityProvidersModels.GoogleConnectionModel.Sample,
            IdentityProviderType = "AzureAd",
            OktaConnectionModel = Api.IdentityProvidersModels.OktaConnectionModel.Sample,
            SamlConnectionModel = Api.IdentityProvidersModels.SamlConnectionModel.Sample
        };
    }
}
