using System.Collections.Generic;

namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models
{
  /// <summary>
  /// Administrator available Idp model.
  /// </summary>
  public sealed class AdministratorAvailableIdentityProvidersModel
  {
    /// <summary>
    /// Administrator displayName (email, firstName-lastName)
    /// </summary>
    public string Principal { get; set; }

    /// <summary>
    /// Administrator user id
    /// </summary>
    public string UserId { get; set; }

    /// <summary>
    /// Administrator personid
    /// </summary>
    public string PersonIds { get; set; }

    /// <summary>
    /// List of IDPs that the administrator has permissions for.
    /// </summary>
    public IList<string> IdentityProviders { get; set; }
  }
}
