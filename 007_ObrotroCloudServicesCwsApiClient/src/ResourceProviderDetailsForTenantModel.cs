/*
 * Tenant counterpart of the partner details, with the same single FtuUrl string.
 */
namespace Obrotro.CloudServices.Cws.ApiClient
{
    public sealed class ResourceProviderDetailsForTenantModel
    {
        public string FtuUrl { get; set; }
    }
}
