using System.Collections.Generic;
using Obrotro.CloudServices.ServiceRuntime.ApiClient.Models;
using Newtonsoft.Json;

namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models
{
  /// <summary>
  /// Result for adminstrator creation
  /// </summary>
  public class AdministratorDataResult: AdministratorResult
	{
    /// <summary>
    /// Profiles to add into the administrator
    /// </summary>
    public IEnumerable<AdminCustomersModel> Customers { get; set; }

    /// <summary>
    /// URL for "client" type
    /// </summary>
    public string ClientOwner { get; set; }

    /// <summary>
    /// Is user for "client" type
    /// </summary>
    public bool IsClient { get; set; }

    /// <summary>
    /// Used CaS API versioning. Backend related.
    /// </summary>
    public int? Version { get; set; }
  }
}
