/*
 * Input for AddAsync, carrying an administrator's identity, provider details and policies, plus
 * the AdministratorProviderType enum used across the models.
 */
using System.Collections.Generic;

namespace Obrotro.CloudServices.Administrators.Client.Models
{
    public sealed class CreateAdministratorModel
    {
        /// <summary>
        /// Unlike CreateAdministratorInputModel, this form lets the caller supply UcOid and makes
        /// every enum nullable.
        /// </summary>
        public string UcOid { get; set; }
        public AdministratorType? Type { get; set; }
        public AdministratorAccessType? AccessType { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string DisplayName { get; set; }
        public string Email { get; set; }
        public AdministratorProviderType? ProviderType { get; set; }
        public string ProviderId { get; set; }
        public IDictionary<string, string> ProviderProperties { get; set; }
        public string EmailPreferences { get; set; }
        public string AuthDomain { get; set; }
        public IEnumerable<AdministratorAccessPolicyModel> Policies { get; set; }
    }

    /// <summary>
    /// Members 0 to 4 match AdministratorProviderTypeFilter; Undefined is int.MaxValue, so an unset
    /// non-nullable value means AzureAd.
    /// </summary>
    public enum AdministratorProviderType
    {
        AzureAd,
        ObrotroSts,
        Ad,
        Google,
        Okta,
        Undefined = 0x7fffffff
    }
}
