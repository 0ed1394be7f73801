namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models
{
  /// <inheritdoc />
	public class AdministratorRefreshResult
  {
    /// <summary>
    /// Result
    /// </summary>
    public RefreshJobState State { get; set; }
  }
}
