/*
 * Names a service and a role within it; UsedImplicitly keeps JetBrains analysis from reporting the
 * type as unused.
 */
using JetBrains.Annotations;

    namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models.AccessControl
    {
        [UsedImplicitly]
        public sealed class DeleteAdministratorRbacRoleModel 
        {
            public string ServiceName { get; set; }

            public string RoleName { get; set; }
        }
    }
