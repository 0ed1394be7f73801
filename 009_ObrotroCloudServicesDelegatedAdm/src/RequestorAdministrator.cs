namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models
{
  /// <summary>
  /// The administrator who requested an access policy change.
  /// </summary>
  public class RequestorAdministrator : AdministratorResult
  {
  }
}
