/*
 * Connection details for a gateway: a client id and an issuer FQDN.
 */
namespace Obrotro.CloudServices.Cws.ApiClient.Models.IdentityProviders
{
    public class GatewayConnectionModel
    {
        public string ClientId { get; set; }

        public string IssuerFqdn { get; set; }
    }
}
