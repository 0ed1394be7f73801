namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models
{
  /// <summary>
  /// The result for a client request that has the client secret.
  /// </summary>
  public class AppClientResultWithSecret : AppClientResult
  {
    /// <summary>
    /// The one time use client secret. The way to get a client secret is to update the <see cref="AppClientCreate"/>
    /// </summary>
    public string ClientSecret { get; set; }
  }
}
