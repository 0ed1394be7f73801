/*
 * Describes one access policy for a service, with a display name, a checkable flag and the scopes
 * it may apply to.
 */
namespace Obrotro.CloudServices.Administrators.Client.Models
{
    public sealed class AdministratorAccessPolicyModel
    {
        public string Name { get; set; }
        public string ServiceName { get; set; }
        public string DisplayName { get; set; }
        public PolicyProperty<bool> Checkable { get; set; }
        public AdministratorAccessScopeChoices ScopeChoices { get; set; }
    }
}
