/*
 * Okta connection settings: API token, client id, client secret and Okta domain, all plain
 * strings.
 */
namespace Obrotro.CloudServices.Cws.ApiClient.Models.IdentityProviders
{
    public sealed class OktaConnectionModel
    {
        public string OktaApiToken { get; set; }

        public string OktaClientId { get; set; }

        public string OktaClientSecret { get; set; }

        public string OktaDomain { get; set; }
    }
}
