using System.Collections.Generic;
using Obrotro.CloudServices.DelegatedAdministration.Api.Models.AccessControl;
using Obrotro.CloudServices.ServiceRuntime.ApiClient.Models;
using Newtonsoft.Json;

namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models
{
  /// <summary>
  /// Administrator access policies
  /// </summary>
  public sealed class AdministratorAccessPolicyResult: AdministratorResult
  {
    /// <summary>
    /// RBAC Role ids
    /// </summary>
    public IList<RbacRole> RbacRoles { get; set; }

    /// <summary>
    /// Policies
    /// </summary>
    public IEnumerable<Policy> Policies { get; set; }

    /// <summary>
    /// Indicates if an admin designated as the requestor came from a recovery customer
    /// </summary>
    public bool FromRecovery { get; set; }

    /// <summary>
    /// True in the next context
    /// * The result is about getting the administrator role and an user id is written in the header by the client
    /// * The requestor property is null if the admin->customer tie does not exist
    /// </summary>
    public RequestorAdministrator Requestor { get; set; }
  }
}
