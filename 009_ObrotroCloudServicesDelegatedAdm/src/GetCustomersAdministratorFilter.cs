using System.Collections.Generic;

namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models
{
  /// <summary>
  /// Modelf filters for customer administrator.
  /// </summary>
  public sealed class GetCustomersAdministratorFilter
  {
    /// <summary>
    /// principal
    /// </summary>
    public string Id { get; set; }

    /// <summary>
    /// uc oid
    /// </summary>
    public string UCOid { get; set; }

    /// <summary>
    /// idp
    /// </summary>
    public IEnumerable<string> Idps { get; set; }
  }
}
