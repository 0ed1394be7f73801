namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models
{
  /// <summary>
  /// Represents multiple <see cref="ClientResult"/>
  /// </summary>
  public class ClientsResultWithContinuationToken : ClientsResult
  {
    /// <summary>
    /// The token for continuation
    /// </summary>
    public string ContinuationToken { get; set; }
	}
}
