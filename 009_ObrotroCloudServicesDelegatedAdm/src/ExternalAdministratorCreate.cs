using Obrotro.CloudServices.DelegatedAdministration.Api.Models.AccessControl;

namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models
{
 
  /// <summary>
  /// external administrator create
  /// </summary>
  public class ExternalAdministratorCreate
  {
    /// <summary>
    /// Email is lowercased whenever it is set, using ToLowerInvariant so the result does not depend
    /// on the current culture. Null stays null.
    /// </summary>
    private string _email;

    /// <summary>
    /// the administrator email
    /// </summary>
    public string Email
    {
      get => _email;
      set => _email = value?.ToLowerInvariant();
    }

    /// <summary>
    /// first name
    /// </summary>
    public string FirstName { get; set; }

    /// <summary>
    /// last name
    /// </summary>
    public string LastName { get; set; }

    /// <summary>
    /// display name (https://www.onelogin.com/learn/scim-schemas)
    /// </summary>
    public string DisplayName { get; set; }

    /// <summary>
    /// type of administrator
    /// </summary>
    public ExternalAdministratorType Type { get; set; }

    /// <summary>
    /// Identity provider type
    /// </summary>
    public AdministratorExternalProviderType ProviderType { get; set; }

    /// <summary>
    /// Access for the new user
    /// </summary>
    public AdministratorAccessModel Access { get; set; }

    /// <summary>
    /// external auth provider user id
    /// </summary>
    public string ProviderId { get; set; }

    /// <summary>
    /// UC Oid
    /// </summary>
    public string UcOid { get; set; }
    
    /// <summary>
    /// additional external auth provider unique information (eg. thumbprint for smartcard)
    /// </summary>
    public System.Collections.Generic.IDictionary<string, object> ProviderProperties { get; set; }

    /// <summary>
    /// the user's auth domain (ad/azure auth only)
    /// </summary>
    public string ProviderAuthDomain { get; set; }

    /// <summary>
    /// The service profiles to be initialized for the first time; the profiles must be among those the current administrator is allowed to have in the first place
    /// </summary>    
    public string ServiceProfile { get; set; }
	}
}
