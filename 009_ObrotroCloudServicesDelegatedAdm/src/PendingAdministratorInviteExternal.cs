using System.Collections.Generic;
using Obrotro.CloudServices.DelegatedAdministration.Api.Models.AccessControl;

namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models
{
  /// <summary>
  /// This is an invitation for an administrator who signs in through an external provider.
  /// </summary>
  public class PendingAdministratorInviteExternal
  {
    private string _email;

    /// <summary>
    /// the email of the profile to be invited
    /// </summary>
    public string Email
    {
      // The setter lowercases with ToLowerInvariant, so the getter never returns uppercase
      // letters. Null stays null.
      get => _email;
      set => _email = value?.ToLowerInvariant();
    }

    /// <summary>
    /// the administratir's first name
    /// </summary>
    public string FirstName { get; set; }

    /// <summary>
    /// the administrator's last name
    /// </summary>
    public string LastName { get; set; }

    /// <summary>
    /// External auth provider type
    /// </summary>
    public AdministratorExternalProviderType ExternalProviderType { get; set; }

    /// <summary>
    /// PermissionsGroup
    /// </summary>
    public AdministratorAccessModel Access { get; set; }

    /// <summary>
    /// external auth provider id
    /// </summary>
    public string ExternalProviderId { get; set; }

    /// <summary>
    /// external auth provider user id
    /// </summary>
    public string ExternalUserId { get; set; }

    /// <summary>
    /// additional external auth provider unique information (eg. thumbprint for smartcard)
    /// </summary>
    public IDictionary<string, object> ExternalProviderProperties { get; set; }

    /// <summary>
    /// The external providrr Auth domain
    /// </summary>
    public string ExternalProviderAuthDomain { get; set; }

    /// <summary>
    /// IdPs associated to the administrator
    /// </summary>
    public IList<string> IdentityProviders { get; set; }
  }
}
