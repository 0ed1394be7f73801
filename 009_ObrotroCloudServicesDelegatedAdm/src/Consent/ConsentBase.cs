namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models.Consent
{
	/// <summary>
	/// This holds the shared id and name fields. Id may refer to either an AppClientResult or a
	/// ClientResult.
	/// </summary>
	public class ConsentBase
	{
    /// <summary>
    /// Represents the id
    /// <see cref="AppClientResult.Id"/> <see cref="ClientResult.Id"/>
    /// </summary>
    public string Id { get; set; }

    /// <summary>
    /// Represents the name
    /// </summary>
    public string Name { get; set; }
	}
}
