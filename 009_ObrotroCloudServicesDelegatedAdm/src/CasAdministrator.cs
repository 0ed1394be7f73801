namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models
{
  /// <summary>
  /// A CAS administrator as stored by the service (the record CasAdministratorResult describes).
  /// </summary>
  public class CasAdministrator : CasAdministratorResult
  {
  }
}
