using Obrotro.CloudServices.DelegatedAdministration.Api.Models.AccessControl;

namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models
{
  /// <summary>
  /// The Create Model for a <see cref="ClientResult"/>
  /// </summary>
  public class ClientCreate
  {
    /// <summary>
    /// The client name
    /// </summary>
    public string ClientName { get; set; }

    /// <summary>
    /// Permissions given to the client
    /// </summary>
    public AdministratorAccessModel Access { get; set; }
  }
}
