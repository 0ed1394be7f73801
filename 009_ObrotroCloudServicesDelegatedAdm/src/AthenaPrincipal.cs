using Newtonsoft.Json;

namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models
{
  /// <summary>
  /// Athena principal
  /// </summary>
  public class AthenaPrincipal
	{
    /// <summary>
    /// user email is verified
    /// </summary>
    public bool VerifiedEmail { get; set; }

    /// <summary>
    /// Email of the user
    /// </summary>
    public string Email { get; set; }

    /// <summary>
    /// Token id for the user
    /// </summary>
    public string Sub { get; set; }

    /// <summary>
    /// Indicates if the user logged in using an alias email
    /// </summary>
    public bool HasLoginAlias { get; set; }
  }
}
