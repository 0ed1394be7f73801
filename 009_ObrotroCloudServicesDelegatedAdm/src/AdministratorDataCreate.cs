using System.Collections.Generic;

namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models
{
  /// <summary>
  /// Payload used to adminstrator creation
  /// </summary>
  public class AdministratorDataCreate: Administrator
  {
    /// <summary>
    /// Profiles to add into the administrator
    /// </summary>
    public IEnumerable<AdminCustomersModel> Customers { get; set; }

    /// <summary>
    /// Is user for "client" type
    /// </summary>
    public bool IsClient { get; set; }

    /// <summary>
    /// URL for "client" type
    /// </summary>
    public string ClientOwner { get; set; }

    /// <summary>
    /// Used CaS API versioning. Backend related.
    /// </summary>
    public int? Version { get; set; }
  }
}
