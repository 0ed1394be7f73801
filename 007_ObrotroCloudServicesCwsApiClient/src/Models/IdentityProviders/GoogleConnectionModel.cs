/*
 * Google connection settings: client email, private key and the user to impersonate, all as
 * strings.
 */
namespace Obrotro.CloudServices.Cws.ApiClient.Models.IdentityProviders
{
    public sealed class GoogleConnectionModel
    {
        public string GoogleClientEmail { get; set; }

        public string GooglePrivateKey { get; set; }

        public string GoogleImpersonatedUser { get; set; }
    }
}
