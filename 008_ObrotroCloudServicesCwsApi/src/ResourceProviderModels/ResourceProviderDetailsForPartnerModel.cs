/*
 * Carries a single FtuUrl string, marked with Sanitize and UrlDataType. An internal sample returns
 * a new instance with a fixed URL on each read.
 */
using Obrotro.CloudServices.ApiModels.Sanitize;
using Obrotro.CloudServices.ApiModels.Validation;

namespace Obrotro.CloudServices.Cws.Api.ResourceProviderModels
{
    public sealed class ResourceProviderDetailsForPartnerModel
    {
        [Sanitize]
        [UrlDataType]
        public string FtuUrl { get; set; }

        internal static ResourceProviderDetailsForPartnerModel Sample
        {
            get
            {
                return new ResourceProviderDetailsForPartnerModel
                {
                    FtuUrl = "https://myservice.service.example"
                };
            }
        }
    }
}
