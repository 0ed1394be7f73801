/*
 * Wraps the claims model that DecompressGroupClaimsAsync returns.
 */
namespace Obrotro.CloudServices.Administrators.Client.Models
{
    public class DecompressClaimsModelResponse
    {
        public AministratorsTokenClaimsModel ClaimsModel { get; set; }
    }
}
