using Newtonsoft.Json;

namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models
{
  /// <summary>
  /// <see cref="IDelegatedAdministrationClient.CreateAthenaOnboardingAsync"/>
  /// </summary>
  public class AthenaOnboardingCreate
	{
    /// <summary>
    /// onboarding code
    /// </summary>
    public string Code { get; set; }

    /// <summary>
    /// Athena principal used for login during onboarding
    /// </summary>
    public AthenaPrincipal AthenaPrincipal { get; set; }
	}
}
