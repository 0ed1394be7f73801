using Obrotro.CloudServices.DelegatedAdministration.Api.Models.AccessControl;

namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models
{
  /// <summary>
  /// <see cref="PendingAdministratorInvite.PendingAdministratorInvite"/>
  /// </summary>
  public class PendingAdministratorInvite
  {
    /// <summary>
    /// the email of the profile to be invited
    /// </summary>
    public string Email { get; set; }
 
    /// <summary>
    /// the email of the delegated admin inviting the profile
    /// </summary>
    public string RequestorEmail { get; set; }

    /// <summary>
    /// the administratir's first name
    /// </summary>
    public string FirstName { get; set; }

    /// <summary>
    /// the administrator's last name
    /// </summary>
    public string LastName { get; set; }

    /// <summary>
    /// PermissionsGroup
    /// </summary>
    public AdministratorAccessModel Access { get; set; }
  }
}
