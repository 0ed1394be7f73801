/*
 * Input for CreateAsync, naming the administrator by email or by external provider and user ids,
 * with type, access and policies.
 */
using System.Collections.Generic;

namespace Obrotro.CloudServices.Administrators.Client.Models
{
    public sealed class CreateAdministratorInputModel
    {
        /// <summary>
        /// These enums are not nullable, so unset they mean AdministratorUser, Full and AzureAd.
        /// </summary>
        public AdministratorType Type { get; set; }
        public AdministratorAccessType AccessType { get; set; }
        public AdministratorProviderType ProviderType { get; set; }
        public IEnumerable<AdministratorAccessPolicyModel> Policies { get; set; }
        public string Email { get; set; }
        public string ExternalProviderId { get; set; }
        public string ExternalUserId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
    }
}
