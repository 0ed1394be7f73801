/*
 * Holds a single FtuUrl string for partner resource provider details.
 */
namespace Obrotro.CloudServices.Cws.ApiClient
{
    public sealed class ResourceProviderDetailsForPartnerModel
    {
        public string FtuUrl { get; set; }
    }
}
