namespace Obrotro.CloudServices.Identity.Api
{
    using System.ComponentModel.DataAnnotations;
    using Obrotro.CloudServices.ApiModels.Sanitize;
    using Obrotro.CloudServices.ApiModels.Validation;
    using Newtonsoft.Json;

    /// <summary>
    /// Model for web with AgentType to create a subscription domain primary resource location.
    /// </summary>
    public sealed class ApiSubscriptionDomainPrimaryResourceLocationModel
    {
        /// <summary>
        /// Gets or sets the geographic resource location id.
        /// </summary>
        [Sanitize]
        [GuidDataType]
        [Required]
        public string PrimaryResourceLocationId
        {
            // The value stays a string on the wire and must be present and in Guid form, as the
            // Required and GuidDataType attributes demand.
            get;
            set;
        }

        /// <summary>
        /// Gets a sample of the object.
        /// </summary>
        internal static ApiSubscriptionDomainPrimaryResourceLocationModel Sample
        {
            get
            {
                // The sample id matches the one in the subscription domain sample, so the two
                // samples describe the same location.
                var result = new ApiSubscriptionDomainPrimaryResourceLocationModel
                {
                    PrimaryResourceLocationId = "da32db17-555c-4925-a1ca-5b86825bd8bd"
                };

                return result;
            }
        }
    }
}
