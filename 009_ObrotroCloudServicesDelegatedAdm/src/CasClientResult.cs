namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models
{
  /// <summary>
  /// Support for registering of cas client. cas improvements
  /// </summary>
  public class CasClientResult
  {
    /// <summary>
    /// client id
    /// </summary>
    public string ClientId { get; set; }

    /// <summary>
    /// client name
    /// </summary>
    public string ClientName { get; set; }

    /// <summary>
    /// client Secret
    /// </summary>
    public string ClientSecret { get; set; }
  }
}
