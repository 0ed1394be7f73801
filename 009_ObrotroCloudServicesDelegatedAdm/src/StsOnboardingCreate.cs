namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models
{
  /// <summary>
  /// Onboarding of an STS administrator: like the other onboarding requests, the invitation code.
  /// </summary>
  public class StsOnboardingCreate
  {
    public string Code { get; set; }
  }
}
