using System.Collections.Generic;
using Newtonsoft.Json;

namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models
{
  /// <summary>
  /// The administratos result.
  /// </summary>
  public class AdministratorsResult
  {
    /// <summary>
    /// Items starts as an empty list, so a freshly built result can be iterated without a null
    /// check.
    /// </summary>
    public AdministratorsResult()
    {
      Items = new List<AdministratorResult>();
    }

    /// <summary>
    /// Continuation token
    /// </summary>
    public string NextToken { get; set; }

    /// <summary>
    /// List of administrators
    /// </summary>
    public List<AdministratorResult> Items { get; set; }

    /// <summary>
    /// count administratorsCount
    /// </summary>
    public int Count { get; set; }
  }
}
