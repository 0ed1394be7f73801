using System.Collections.Generic;

namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models
{
  /// <summary>
  /// Support for registering of cas client. cas improvements
  /// </summary>
  public class CasClientCreate
  {
    /// <summary>
    /// Name of the client
    /// </summary>
    public string ClientName { get; set; }

    /// <summary>
    /// list of redirect uris
    /// </summary>
    public IEnumerable<string> RedirectUris { get; set; }
  }
}
