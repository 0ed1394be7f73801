/*
 * Describes one selectable scope by name and display name, with a checkable flag wrapped in
 * PolicyProperty.
 */
namespace Obrotro.CloudServices.Administrators.Client.Models
{
    public sealed class AdministratorAccessScopeChoicesModel
    {
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public PolicyProperty<bool> Checkable { get; set; }
    }
}
