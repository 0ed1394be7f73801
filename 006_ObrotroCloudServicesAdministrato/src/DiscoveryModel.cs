/*
 * Holds the token issuer for the claims model's Discovery field.
 */
namespace Obrotro.CloudServices.Administrators.Client.Models
{
    public class DiscoveryModel
    {
        public string Issuer { get; set; }
    }
}
