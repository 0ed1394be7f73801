/*
 * Links a customer id to a service URL string. Both are marked for sanitizing, with CustomerId and
 * UrlDataType validation respectively.
 */
using Obrotro.CloudServices.ApiModels.Sanitize;
using Obrotro.CloudServices.ApiModels.Validation;

namespace Obrotro.CloudServices.Cws.Api.ResourceProviderModels
{
    public sealed class ResourceProviderServiceUrlModel
    {
        [Sanitize]
        [CustomerId]
        public string CustomerId { get; set; }

        [Sanitize]
        [UrlDataType]
        public string ServiceUrl { get; set; }

        /// <summary>
        /// This sample is public, unlike most of the other samples here, and each read builds a
        /// fresh instance.
        /// </summary>
        public static ResourceProviderServiceUrlModel Sample
        {
            get
            {
                return new ResourceProviderServiceUrlModel
                {
                    CustomerId = "acme",
                    ServiceUrl = "https://www.google.com"
                };
            }
        }
    }
}
