using Newtonsoft.Json;
using System;

namespace Obrotro.CloudServices.Identity.Api
{
    /// <summary>
    /// ApiFederatedDomainModel data model
    /// </summary>
    public class ApiFederatedDomainModel : ApiCreateFederatedDomainModel
    {
        /// <summary>
        /// Identifier for a domain.
        /// </summary>
		public string Id { get; set; }

        /// <summary>
        /// Create Date for the domain
        /// </summary>
		public DateTime? CreatedDate { get; set; }

        /// <summary>
        /// Date of last Update
        /// </summary>
		public DateTime? UpdatedDate { get; set; }

        /// <summary>
        /// Resource location identifier
        /// </summary>
		public string PrimaryResourceLocationId { get; set; }

        /// <summary>
        /// Sample Data Model
        /// </summary>
        internal static ApiFederatedDomainModel Sample
        {
            // CreatedDate and UpdatedDate use DateTime.Now, so the documented values change on
            // every read and are local time. Id is left null.
            get
            {
				var sample = new ApiFederatedDomainModel
				{
					TargetCustomerId = "customer1",
					Scope = "scope1",
					DomainName = "example",
					ForestName = "example.com",
					Provider = "AD",
					PrimaryResourceLocationId = "85dc2f55-5b5e-4e9c-bb86-5db2d808d636",
					CreatedDate = DateTime.Now,
					UpdatedDate = DateTime.Now
				};
                return sample;
			}
        }
    }
}
