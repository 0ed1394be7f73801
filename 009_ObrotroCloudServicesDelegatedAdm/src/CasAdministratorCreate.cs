namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models
{
  /// <summary>
  /// Model for creation of local identity administrator
  /// </summary>
  public class CasAdministratorCreate
  {
    /// <summary>
    /// Display Name
    /// </summary>
    public string displayName { get; set; }

    /// <summary>
    /// User Name
    /// </summary>
    public string userName { get; set; }

    /// <summary>
    /// Password
    /// </summary>
    public string password { get; set; }

    /// <summary>
    /// Locale
    /// </summary>
    public string locale { get; set; }

    /// <summary>
    /// Timezone
    /// </summary>
    public string timezone { get; set; }

    /// <summary>
    /// Is Password remainder sent
    /// </summary>
    public bool OneTimePassword { get; set; }

    /// <summary>
    /// Redirect link
    /// </summary>
    public string RedirectLink { get; set; }
  }
}
