namespace Obrotro.CloudServices.Identity.Api
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using Obrotro.CloudServices.ApiModels.Sanitize;
    using Obrotro.CloudServices.ApiModels.Validation;
    using Newtonsoft.Json;

    /// <summary>
    /// Model for subscription Domain add.
    /// </summary>
    public class ApiSubscriptionDomainModel : ApiCreateSubscriptionDomainModel
    {
        /// <summary>
        /// Gets or sets the Id.
        /// </summary>
        public string Id
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the FederatedCustomerId.
        /// </summary>
        public string FederatedCustomerId
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Scope.
        /// </summary>
        public string Scope
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the created date.
        /// </summary>
        public DateTime? CreatedDate
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the update date.
        /// </summary>
        public DateTime? UpdatedDate
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the geographic resource location id.
        /// </summary>
        public string PrimaryResourceLocationId
        {
            get;
            set;
        }

        internal static ApiSubscriptionDomainModel Sample
        {
            get
            {
                // Id, FederatedCustomerId and Scope stay null in the sample; the dates come from
                // DateTime.Now in local time and change on each read.
                return new ApiSubscriptionDomainModel
                {
                    DomainName = "example",
                    ForestName = "example.com",
                    Provider = "AD",
                    PrimaryResourceLocationId = "da32db17-555c-4925-a1ca-5b86825bd8bd",
                    CreatedDate = DateTime.Now,
                    UpdatedDate = DateTime.Now
                };
            }
        }
    }
}
