using Obrotro.CloudServices.DelegatedAdministration.Api.Models.AccessControl;

namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models
{
  /// <summary>
  /// The Update Model for a <see cref="AppClientResult"/>
  /// </summary>
  public class AppClientUpdate
  {
    /// <summary>
    /// Is this client embargoed or not
    /// </summary>
    public bool? Embargoed { get; set; }

    /// <summary>
    /// The client name chosen
    /// </summary>
    public string ClientName { get; set; }

    /// <summary>
    /// The share redirect uri
    /// </summary>
    public string RedirectUrl { get; set; }

    /// <summary>
    /// The privacy policy uri
    /// </summary>
    public string PrivacyPolicyUrl { get; set; }

    /// <summary>
    /// Permissions given to the client
    /// </summary>
    public AdministratorAccessModel Access { get; set; }
  }
}
