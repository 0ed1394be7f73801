using System;
using System.Collections.Generic;
using Obrotro.CloudServices.DelegatedAdministration.Api.Models.AccessControl;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models
{
  /// <summary>
  /// <see cref="IDelegatedAdministrationClient.UpdateAdministratorAsync"/>
  /// </summary>
  public class AdministratorResult
  {
    /// <summary>
    /// customer id
    /// </summary>
    public string CustomerId { get; set; }

    /// <summary>
    /// the username of the profile, usually an email
    /// </summary>
    public string Principal { get; set; }

    /// <summary>
    /// Unique profile guid
    /// </summary>
    public string UserId { get; set; }

    /// <summary>
    /// The enum is written and read by its name rather than its number. It is null when the service
    /// omits it.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public AdministratorAccessType? AccessType { get; set; }

    /// <summary>
    /// Both dates are nullable, so a missing value deserializes to null rather than
    /// DateTime.MinValue.
    /// </summary>
    public DateTime? CreatedDate { get; set; }

    public DateTime? UpdatedDate { get; set; }

    /// <summary>
    /// First name
    /// </summary>
    public string FirstName { get; set; }

    /// <summary>
    /// Last name
    /// </summary>
    public string LastName { get; set; }

    /// <summary>
    /// Display name (https://www.onelogin.com/learn/scim-schemas)
    /// </summary>
    public string DisplayName { get; set; }

    /// <summary>
    /// pending invitation
    /// </summary>
    public bool Pending { get; set; }

    /// <summary>
    /// Case insensitive list of person ids (personId = {${tenantName}|allinclusive})
    /// </summary>
    public IEnumerable<string> PersonIds { get; set; }

    /// <summary>
    /// Array of person ids and whether they are embargoed
    /// </summary>
    public IEnumerable<EmbargoedPersonId> Embargoed { get; set; }

    /// <summary>
    /// This holds the service profile string exactly as the service returns it; nothing here checks
    /// its format.
    /// </summary>
    public string ServiceProfile { get; set; }

    /// <summary>
    /// external auth provider type, present only for external users
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public AdministratorExternalProviderType? ExternalProviderType { get; set; }

    /// <summary>
    /// external auth provider id, present only for external users
    /// </summary>
    public string ExternalProviderId { get; set; }

    /// <summary>
    /// additional external auth provider unique information (eg. thumbprint for smartcard)
    /// </summary>
    public IDictionary<string, object> ExternalProviderProperties { get; set; }


    /// <summary>
    ///  external auth provider user id
    /// </summary>
    public string ExternalUserId { get; set; }

    /// <summary>
    /// the user's auth domain (ad/azure auth only)
    /// </summary>
    public string ExternalProviderAuthDomain { get; set; }

    /// <summary>
    /// Email Preferences.
    /// </summary>
    public AdminiatratorNotificationsEmailsPreferences EmailPreferences { get; set; }

    /// <summary>
    /// The list of IDPs that the administrator has permissions for.
    /// </summary>
    public IList<string> IdentityProviders { get; set; }

    /// <summary>
    /// The UCOid linked to the customer.
    /// </summary>
    public string UCOid { get; set; }

    /// <summary>
    /// True if the backend flags the administrator onboarding token as expired.
    /// </summary>
    public bool? InvitationExpired { get; set; }
  }
}
