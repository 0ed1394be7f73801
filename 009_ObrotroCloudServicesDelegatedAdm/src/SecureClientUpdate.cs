using Obrotro.CloudServices.DelegatedAdministration.Api.Models.AccessControl;

namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models
{
  /// <summary>
  /// The Update Model for a <see cref="AppClientResult"/>
  /// </summary>
  public class SecureClientUpdate
    {
    /// <summary>
    /// Is this client embargoed or not
    /// </summary>
    public bool Embargoed { get; set; }

    /// <summary>
    /// The client name chosen
    /// </summary>
    public string ClientName { get; set; }
  }
}
