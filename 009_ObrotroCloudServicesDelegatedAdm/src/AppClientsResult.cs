using System.Collections.Generic;

namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models
{
  /// <summary>
  /// Represents multiple <see cref="AppClientResult"/>
  /// </summary>
  public class AppClientsResult
	{
    /// <summary>
    /// List of clients
    /// </summary>
    public IEnumerable<AppClientResult> Items { get; set; }

    /// <summary>
    /// count
    /// </summary>
    public int Count { get; set; }

    /// <summary>
    /// Continuation token
    /// </summary>
    public string NextToken { get; set; }
  }
}
