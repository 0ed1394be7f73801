using System.Collections.Generic;

namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models
{

  /// <summary>
  /// The administratos result.
  /// </summary>
  public class CasAdministratorEntitlementsResult
  {
    /// <summary>
    /// Items starts empty rather than null for callers that enumerate it.
    /// </summary>
    public CasAdministratorEntitlementsResult()
    {
      Items = new List<CasAdministratorEntitlementResult>();
    }

    /// <summary>
    /// List of administrators
    /// </summary>
    public IEnumerable<CasAdministratorEntitlementResult> Items { get; set; }
  }
}
