namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models
{
  /// <summary>
  /// <see cref="IDelegatedAdministrationClient.AddAdministratorByGroupAsync"/>
  /// </summary>
  public class AdministratorCreate
	{
    /// <summary>
    /// User Id of the administrator to be modified (retrieved during the administrator search)
    /// </summary>
    public string Id { get; set; }

    /// <summary>
    /// the username of the profile to be used, usually an email
    /// </summary>
    public string Username { get; set; }

    /// <summary>
    /// Person ID attribite stored for this administrator, if exists
    /// </summary>
    public string PersonId { get; set; }

    /// <summary>
    /// If create by external principal, the IdentityContent attribute will have the sting representing the request of the external principal
    /// for example:
    ///   For the SmartCard authentication type, it will have the string: 'SmartCard %certificate_subjectDN_str'
    ///   For the UCAD  authentication type, it will have the string: 'UCAD %usp_K_KEY'
    /// </summary>
    public string PrincipalContent { get; set; }
	}
}
