using System.Collections.Generic;
using Obrotro.CloudServices.DelegatedAdministration.Api.Models.AccessControl;

namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models
{
  /// <summary>
  /// <see cref="IDelegatedAdministrationClient.DeleteAdministratorAsync"/>
  /// </summary>
  public class DeleteAdministratorBatchModel
	{
    /// <summary>
    /// user ids of the profiles to be deleted
    /// </summary>
    public IEnumerable<string> UserIds { get; set; }

    /// <summary>
    /// Admin is not onboarded yet.
    /// </summary>
    public bool IsPendingAdministrator { get; set; }
  }
}
