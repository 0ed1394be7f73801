using System.Collections.Generic;
using Obrotro.CloudServices.ServiceRuntime.ApiClient.Models;

namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models
{
  /// <summary>
  /// Represents multiple <see cref="ClientResult"/>
  /// </summary>
  public class ClientsResult
	{
    /// <summary>
    /// List of clients
    /// </summary>
    public IEnumerable<ClientResult> Items { get; set; }  

    /// <summary>
    /// Continuation token
    /// </summary>
    public string NextToken { get; set; }

    /// <summary>
    /// count
    /// </summary>
    public int Count { get; set; }
  }
}
