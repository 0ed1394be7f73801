using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models
{
  /// <summary>
  /// Administrator identity providers update model.
  /// </summary>
  public sealed class AdministratorIdentityProvidersUpdateModel
  {
    /// <summary>
    /// List of IDPs to be granted for that administrator.
    /// </summary>
    public IList<string> IdentityProviders { get; set; }
  }
}
