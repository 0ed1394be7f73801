/*
 * Carries the offering, user and service identifiers along with a status string, none of them
 * validated by attributes. An internal sample is provided.
 */
namespace Obrotro.CloudServices.Cws.Api.ResourceProviderModels
{
    public class DeleteSubscriptionResponse
    {
        public string OfferingId { get; set; }

        public string UserId { get; set; }

        /// <summary>
        /// Status is free text. The sample uses "Deleting", and no enum constrains the value here.
        /// </summary>
        public string Status { get; set; }

        public string ServiceId { get; set; }

        internal static DeleteSubscriptionResponse Sample
        {
            get
            {
                return new DeleteSubscriptionResponse
                {
                    OfferingId = "ae5c00b4",
                    UserId = "bobsburgers/AD/bobsburgers.local/S-1-44-347",
                    Status = "Deleting",
                    ServiceId = "MockRalveVan"
                };
            }
        }
    }
}
