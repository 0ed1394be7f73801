/*
 * Connection details for adaptive authentication: an issuer FQDN and a client id.
 */
namespace Obrotro.CloudServices.Cws.ApiClient.Models.IdentityProviders
{
    public sealed class AdaptiveAuthenticationConnectionModel
    {
        public string IssuerFqdn { get; set; }

        public string ClientId { get; set; }
    }
}
