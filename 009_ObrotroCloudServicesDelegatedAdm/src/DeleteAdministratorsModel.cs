using System.Collections.Generic;
using Obrotro.CloudServices.DelegatedAdministration.Api.Models.AccessControl;

namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models
{
  /// <summary>
  /// <see cref="IDelegatedAdministrationClient.DeleteAdministratorsAsync"/>
  /// </summary>
  public sealed class DeleteAdministratorsModel
  {
    /// <summary>
    /// Emails of the profiles to be deleted
    /// </summary>
    public IEnumerable<string> Emails { get; set; }

    /// <summary>
    /// Userids of the proiles to be deleted
    /// </summary>
    public IEnumerable<string> UserIds { get; set; }
  }
}
