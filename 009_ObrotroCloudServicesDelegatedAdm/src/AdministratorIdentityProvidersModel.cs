using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models
{
  /// <summary>
  /// Administrator get identity providers result model.
  /// </summary>
  public sealed class AdministratorIdentityProvidersModel
  {
    /// <summary>
    /// Administrator displayName (email, firstName-lastName)
    /// </summary>
    public string Principal { get; set; }

    /// <summary>
    /// Customer Id.
    /// </summary>
    public string CustomerId { get; set; }

    /// <summary>
    /// Administrator user id.
    /// </summary>
    public string UserId { get; set; }

    /// <summary>
    /// List of IDPs that the administrator has permissions for.
    /// </summary>
    public IList<string> IdentityProviders { get; set; }


    /// <summary>
    /// The UCOid linked to the customer.
    /// </summary>
    public string UCOid { get; set; }
  }
}
