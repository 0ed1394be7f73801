using System.Collections.Generic;
using Obrotro.CloudServices.DelegatedAdministration.Api.Models.AccessControl;

namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models
{
  /// <summary>
  ///  Secure clients for the updation of the UC admin's GA defaults
  /// </summary>
  public class SecureClientAccess
  {
    /// <summary>
    /// Permission type (Inherited / CustomRoles   / AllAccess)
    /// </summary>
    public AdministratorAccessType Type { get; set; }

    /// <summary>
    /// RBAC roles for a given service, if the permission type is
    /// <see cref="AdministratorAccessType.CustomRoles"/>. This property is only meaningful in this scenario
    /// </summary>
    public IEnumerable<string> Roles { get; set; }
  }
}
