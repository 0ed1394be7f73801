/*
 * Carries an administrator's access type and per-service policies; UpdateAdministratorAccessAsync
 * sends it and GetAdministratorAccessAsync returns it.
 */
using System.Collections.Generic;

namespace Obrotro.CloudServices.Administrators.Client.Models
{
    public sealed class AdministratorAccessModel
    {
        public AdministratorAccessType? AccessType { get; set; }
        public IEnumerable<AdministratorAccessPolicyModel> Policies { get; set; }
    }
}
