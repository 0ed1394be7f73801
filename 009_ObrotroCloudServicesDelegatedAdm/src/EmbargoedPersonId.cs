namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models
{
  /// <summary>
  /// <see cref="AdministratorResult"/>
  /// </summary>
  public class EmbargoedPersonId
  {
    /// <summary>
    /// True when the admin is embargoed for that person id
    /// </summary>
    public bool? Embargoed { get; set; }

    /// <summary>
    /// PersonId is paired with the Embargoed flag above.
    /// </summary>
    public string PersonId { get; set; }
  }
}
