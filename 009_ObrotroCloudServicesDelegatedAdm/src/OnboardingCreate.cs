using Newtonsoft.Json;

namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models
{
	/// <summary>
	/// This is the payload for redeeming an onboarding code. Password is meant only for LIA users,
	/// and AthenaPrincipal only when onboarding with an Athena token.
	/// </summary>
	public class OnboardingCreate
	{
    /// <summary>
    /// onboarding code
    /// </summary>
    public string Code { get; set; }

    /// <summary>
    /// user's password if this is an LIA user
    /// </summary>
    public string Password { get; set; }

    /// <summary>
    /// AthenaPrincipal if onboarding a user with an Athena token
    /// </summary>
    public AthenaPrincipal AthenaPrincipal { get; set; }

    /// <summary>
    /// user name
    /// </summary>
    public string Username { get; set; }
	}
}
