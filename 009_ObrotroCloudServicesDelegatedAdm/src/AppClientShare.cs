namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models
{
  /// <summary>
  /// The Update Model for a <see cref="AppClientResult"/> to share a <see cref="AppClientResult"/>
  /// </summary>
  public class AppClientShare
  {
    /// <summary>
    /// The share redirect uri
    /// </summary>
    public string RedirectUrl { get; set; }

    /// <summary>
    /// The privacy policy uri
    /// </summary>
    public string PrivacyPolicyUrl { get; set; }
  }
}
