/*
 * Gathers the details for one customer: an id, a service UI URL, an FTU state name, nested FTU
 * step details and a list of custom UI name/value pairs. Each string is marked for sanitizing and
 * its own validation.
 */
using System.Collections.Generic;
using Obrotro.CloudServices.ApiModels.Sanitize;
using Obrotro.CloudServices.ApiModels.Validation;

namespace Obrotro.CloudServices.Cws.Api.ResourceProviderModels
{
    public class ResourceProviderDetailsModel
    {
        [Sanitize]
        [CustomerId]
        public string CustomerId { get; set; }

        [Sanitize]
        [UrlDataType]
        public string ServiceUiUrl { get; set; }

        [Sanitize]
        [Identifier]
        public string FtuState { get; set; }

        /// <summary>
        /// Sanitize here sits on a nested object whose Steps property carries its own Sanitize
        /// attribute.
        /// </summary>
        [Sanitize]
        public ResourceProviderFtuDetailsModel FtuDetail { get; set; }

        /// <summary>
        /// CustomUiProperties has no attribute. Each NameValuePair requires only its Name.
        /// </summary>
        public IList<NameValuePair> CustomUiProperties { get; set; }

        internal static ResourceProviderDetailsModel Sample
        {
            get
            {
                // The sample stores the name of ResourceProviderFtuStates.Complete as a string.
                // Its step list is empty, so FtuDetail is present but holds no steps.
                return new ResourceProviderDetailsModel
                {
                    CustomerId = "acme",
                    ServiceUiUrl = "https://acme.service.example",
                    FtuState = ResourceProviderFtuStates.Complete.ToString(),
                    FtuDetail = new ResourceProviderFtuDetailsModel
                    {
                        Steps = new List<ResourceProviderFtuStepModel>()
                    },
                    CustomUiProperties = new List<NameValuePair>()
                    {
                        new NameValuePair
                        {
                            Name = "ButtonText",
                            Value = "Manage"
                        }
                    }
                };
            }
        }
    }
}
