namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models
{
  /// <summary>
  /// Error response if one admin could not be delete
  /// </summary>
  public sealed class DeleteAdministratorErrorResponse
  {
    /// <summary>
    /// user id of the administrators that was not deleted
    /// </summary>
    public string UserId { get; set; }

    /// <summary>
    /// Admin is pending to be onboarded
    /// </summary>
    public bool IsPendingAdministrator { get; set; }

    /// <summary>
    /// Status code of the admin deletion
    /// </summary>
    public int StatusCode { get; set; }
  }
}
