using Obrotro.CloudServices.ApiModels.Validation;
using System.ComponentModel.DataAnnotations;

namespace Obrotro.CloudServices.Identity.Api
{
	/// <summary>
	/// Properties required for registering a federated domain
	/// </summary>
	public class ApiCreateFederatedDomainModel
	{
        /// <summary>
        /// Identifier for the customer this domain will be associated with.
        /// </summary>
        [Required]
        public string TargetCustomerId { get; set; }

        /// <summary>
        /// Identifier for this domain. This shall be unique per subscription.
        /// </summary>
        [Required]
        public string DomainName { get; set; }

        /// <summary>
        /// Identifier for the Active Directory forest that contains the domain 
        /// identified by <see cref="DomainName" />
        /// </summary>
        [Required]
        public string ForestName { get; set; }

        /// <summary>
        /// 'IdentityProvider' value : Provider used to connect to this domain and forest.
        /// </summary>
        [Required]
        [CustomEnum(typeof(IdentityProvider))]
        public string Provider { get; set; }

        /// <summary>
        /// Federated scope for this domain
        /// </summary>
        public string Scope { get; set; }

        /// <summary>
        /// Sample Data Model
        /// </summary>
        internal static ApiCreateFederatedDomainModel Sample
        {
            // Only TargetCustomerId, DomainName, ForestName and Provider are required. Scope may
            // be left null.
            get
            {
                // Provider must name an IdentityProvider member because of the CustomEnum check.
                return new ApiCreateFederatedDomainModel
                {
                    TargetCustomerId = "customer1",
                    Scope = "example",
                    DomainName = "example",
                    ForestName = "example.com",
                    Provider = "AD"
                };
            }
        }
	}
}
