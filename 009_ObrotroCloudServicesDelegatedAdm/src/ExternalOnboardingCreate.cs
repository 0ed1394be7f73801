namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models
{
  /// <summary>
  /// <see cref="IDelegatedAdministrationClient.CreateExternalOnboardingAsync"/>
  /// </summary>
  public class ExternalOnboardingCreate
	{
    /// <summary>
    /// onboarding code
    /// </summary>
    public string Code { get; set; }
	}
}
