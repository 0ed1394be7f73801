using Obrotro.CloudServices.ApiModels.Sanitize;
using Obrotro.CloudServices.ApiModels.Validation;
using System.ComponentModel.DataAnnotations;

namespace Obrotro.CloudServices.Identity.Api
{
	/// <summary>
	/// Provides all attributes of a subscription domain to be registered
	/// </summary>
	public class ApiCreateSubscriptionDomainModel : ApiUpdateSubscriptionDomainModel
	{
        /// <summary>
        /// Identifier for this domain. This shall be unique per subscription.
        /// </summary>
        [Required]
        [Sanitize]
        [ShortString]
        public string DomainName { get; set; }

        /// <summary>
        /// Identifier for the Active Directory forest that contains the domain 
        /// identified by <see cref="DomainName" />
        /// </summary>
        [Required]
        [Sanitize]
        [ShortString]
        public string ForestName { get; set; }

        /// <summary>
        /// 'IdentityProvider' value : Provider used to connect to this domain and forest.
        /// </summary>
        [Required]
        [Sanitize]
        [CustomEnum(typeof(IdentityProvider))]
        public string Provider { get; set; }

        /// <summary>
        /// Sample Data Model
        /// </summary>
        internal static ApiCreateSubscriptionDomainModel Sample
        {
            // DomainName is a short name while ForestName is a dotted name, which shows the two
            // need not match. SecurityId, NetBiosName and DomainMode come from the update model
            // this class extends.
            get
            {
                // Provider must parse as an IdentityProvider value under the CustomEnum attribute,
                // so "AD" has to remain a valid member name.
                return new ApiCreateSubscriptionDomainModel
                {
                    DomainName = "example",
                    ForestName = "example.com",
                    Provider = "AD",
                    SecurityId = "S-1-5-21-851536754-1507850476-1119437355",
                    NetBiosName = "EXAMPLE",
                    DomainMode = "Windows2012R2Domain"
                };
            }
        }
    }
}
