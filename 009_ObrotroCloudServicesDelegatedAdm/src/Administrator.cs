namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models
{
  /// <summary>
  /// An administrator record as sent to the service; AdministratorDataCreate extends it the way
  /// AdministratorDataResult extends AdministratorResult, so it carries the same fields.
  /// </summary>
  public class Administrator : AdministratorResult
  {
  }
}
