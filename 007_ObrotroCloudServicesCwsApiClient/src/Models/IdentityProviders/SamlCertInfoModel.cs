/*
 * Certificate summary with its NotAfter expiry, public key and common name, all kept as strings.
 */
namespace Obrotro.CloudServices.Cws.ApiClient.Models.IdentityProviders
{
    public sealed class SamlCertInfoModel
    {
        public string NotAfter { get; set; }

        public string PublicKey { get; set; }

        public string CommonName { get; set; }
    }
}
