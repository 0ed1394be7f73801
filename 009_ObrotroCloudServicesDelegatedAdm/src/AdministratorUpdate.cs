using System.Collections.Generic;

namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models
{
  /// <summary>
  /// <see cref="IDelegatedAdministrationClient.UpdateAdministratorAsync"/>
  /// </summary>
  public class AdministratorUpdate
	{
    /// <summary>
    /// Person IDs
    /// </summary>   
    public IEnumerable<string> PersonId { get; set; }

    /// <summary>
    /// The administrator email (Only char allowed .-_:/+a-zA-Z0-9@)
    /// </summary>
    public string Username { get; set; }

    /// <summary>
    /// The administratir's first name
    /// </summary>
    public string Firstname { get; set; }

    /// <summary>
    /// The administrator's last name
    /// </summary>
    public string Lastname { get; set; }

    /// <summary>
    /// The administratir's display name. If it is present it is not necessary to send firstname and lastname
    /// </summary>
    public string DisplayName { get; set; }

    /// <summary>
    /// Required for BI users when no valid email account exists.
    /// </summary>
    public AdministratorExternalProviderType? ExternalProviderType { get; set; }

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
    /// RootOU:CC / usernamefromPropertiesobject / emailFromPropertiesobject  ->   For doamin names like contoso.com need to pass "contoso.com" as string
    /// 
    /// Domain/Username per https://docs.microsoft.com/en-us/windows-server/identity/ad-ds/manage/understand-security-identifiers
    ///   not allowed: " / \ [ ] : ; | = , + * ? &lt; &gt;
    /// and cannot consist solely of periods (.) or spaces
    /// </summary>
    public string ExternalProviderAuthDomain { get; set; }
  }
}
