using Obrotro.CloudServices.ApiModels;
using Obrotro.CloudServices.Identity.Monitor.Contracts;
using Obrotro.CloudServices.ApiModels.Validation;
using Obrotro.CloudServices.ApiModels.Sanitize;

namespace Obrotro.CloudServices.Identity.Api
{
    /// <summary>
    /// ApiGetForestADPreferenceResult data model
    /// </summary>
    public class ApiGetForestADPreferenceResult
    {
        /// <summary>
        /// The forest name
        /// </summary>
        public string ForestName { get; set; }

        /// <summary>
        /// The Customer ID
        /// </summary>
        public string CustomerId { get; set; }
        /// <summary>
        /// AdRoutePreference data model
        /// </summary>
        public AdAgentType AdRoutePreference { get; set; }

        /// <summary>
        /// Sample data model
        /// </summary>
        public static ApiGetForestADPreferenceResult Sample
        {
            // AdRoutePreference is an AdAgentType from the monitor contracts and picks how AD
            // requests for this forest are routed.
            get
            {
                return new ApiGetForestADPreferenceResult
                {
                    ForestName = "example.com",
                    CustomerId = "exampleCustomer",
                    AdRoutePreference = AdAgentType.DirectOnly
                };
            }
        }
    }
}
