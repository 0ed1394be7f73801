namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models
{
  /// <summary>
  /// <see cref="IDelegatedAdministrationClient.CreateActivationCodeAsync"/>
  /// </summary>
  public class ActivationCodeResult
  {
    /// <summary>
    /// the username of the public profile
    /// </summary>
    public string Username { get; set; }

    /// <summary>
    /// the code to be shared with the customer
    /// </summary>
    public string Code { get; set; }

    /// <summary>
    /// Already Activation code existed and is still valid.
    /// </summary>
    public bool Pending { get; set; }
  }
}
