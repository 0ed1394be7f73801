/*
 * Describes one resource provider: its id, display name, endpoint Uri, and the names of its
 * delivery and fulfillment queues.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Obrotro.CloudServices.ApiModels.Sanitize;
using Obrotro.CloudServices.ApiModels.Validation;

namespace Obrotro.CloudServices.Cws.Api.ResourceProviderModels
{
    public sealed class ResourceProviderModel
    {

        [Sanitize]
        [Identifier]
        public string Id { get; set; }

        [Sanitize]
        [StringLength(8192)]
        public string DisplayName { get; set; }

        /// <summary>
        /// Uri is a System.Uri and carries no Sanitize or validation attribute. The text is parsed
        /// when the Uri is constructed, as in the sample.
        /// </summary>
        public Uri Uri { get; set; }

        [Sanitize]
        [Identifier]
        public string DeliveryQueue { get; set; }

        [Sanitize]
        [Identifier]
        public string FulfillmentQueue { get; set; }

        internal static ResourceProviderModel Sample
        {
            get
            {
                // The sample leaves DisplayName null. This passes because DisplayName is not
                // Required, and StringLength accepts null.
                return new ResourceProviderModel
                {
                    Id = "RalveVan",
                    Uri = new Uri("https://mockralvevan-eastus-dev.service.example/"),
                    DeliveryQueue = "RalveVanPendingEntitlements",
                    FulfillmentQueue = "RalveVanFulfilledEntitlements"
                };
            }
        }
    }


}
