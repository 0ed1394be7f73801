/*
 * A resource provider with an id, a Uri-typed address and delivery and fulfillment queue strings.
 */
using System;

namespace Obrotro.CloudServices.Cws.ApiClient
{
    public sealed class ResourceProviderModel
    {
        public string Id { get; set; }

        public Uri Uri { get; set; }

        public string DeliveryQueue { get; set; }

        public string FulfillmentQueue { get; set; }
    }
}
