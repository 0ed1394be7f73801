using System.Collections.Generic;

namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models
{
  /// <summary>
  /// <see cref="IDelegatedAdministrationClient.UpdateAdministratorsAsync"/>
  /// </summary>
  public class UpdateAdministratorAuthDomainBatchModel
	{
    /// <summary>
    /// user ids of the profiles to be updated
    /// </summary>
    public IEnumerable<string> UserIds { get; set; }

    /// <summary>
    /// Domain name of AD user.
    /// </summary>
    public string ExternalProviderAuthDomain { get; set; }

    /// <summary>
    /// Is admin an imported user but not yet onboarded?
    /// </summary>
    public bool IsPendingAdministrator { get; set; }
  }
}
