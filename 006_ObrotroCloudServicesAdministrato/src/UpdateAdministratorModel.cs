/*
 * Input for UpdateAsync with the editable fields: access type, names, provider details, auth
 * domain and policies; its enums are nullable, so each can be left unset.
 */
using System.Collections.Generic;

namespace Obrotro.CloudServices.Administrators.Client.Models
{
    public sealed class UpdateAdministratorModel
    {
        public AdministratorAccessType? AccessType { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string DisplayName { get; set; }
        public AdministratorProviderType? ProviderType { get; set; }
        public string ProviderId { get; set; }
        public IDictionary<string, string> ProviderProperties { get; set; }
        public string AuthDomain { get; set; }
        public IEnumerable<AdministratorAccessPolicyModel> Policies { get; set; }
    }
}
