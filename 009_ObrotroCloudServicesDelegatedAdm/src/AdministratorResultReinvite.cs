namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models
{
  /// <summary>
  /// The impcated administrator.
  /// </summary>
  public sealed class AdministratorResultReinvite : AdministratorResult
  {
    /// <summary>
    /// True: The deletion in segment (GETAC) causes the administrator to also remove the secure client administrator at his/her specific customer.
    /// False: No deletion in segment
    /// </summary>
    public bool IsSecureClientDeletion { get; set; }
  }
}
