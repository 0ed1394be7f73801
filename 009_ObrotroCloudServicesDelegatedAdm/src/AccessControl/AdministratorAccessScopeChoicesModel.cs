    /*
     * Describes one selectable scope option for a policy: its key, display text, and a bool
     * PolicyProperty for its checkable state.
     */
    namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models.AccessControl
    {
        public sealed class AdministratorAccessScopeChoicesModel
        {
            public string Name { get; set; }

            public string DisplayName { get; set; }

            public PolicyProperty<bool> Checkable { get; set; }
        }
    }
