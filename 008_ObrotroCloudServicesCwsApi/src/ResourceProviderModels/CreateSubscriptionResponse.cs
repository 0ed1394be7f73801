/*
 * Returns the offering, user and service identifiers as three strings with no validation
 * attributes. An internal example instance is also provided.
 */
namespace Obrotro.CloudServices.Cws.Api.ResourceProviderModels
{
    public class CreateSubscriptionResponse
    {
        public string OfferingId { get; set; }

        public string UserId { get; set; }

        public string ServiceId { get; set; }
        
        /// <summary>
        /// Because it is internal, only code in the same assembly can read this sample, and each
        /// read builds a new object.
        /// </summary>
        internal static CreateSubscriptionResponse Sample
        {
            get
            {
                return new CreateSubscriptionResponse
                {
                    OfferingId = "ae5c00b4",
                    UserId = "bobsburgers/AD/bobsburgers.local/S-1-44-347",
                    ServiceId = "MockRalveVan"
                };
            }
        }
    }
}
