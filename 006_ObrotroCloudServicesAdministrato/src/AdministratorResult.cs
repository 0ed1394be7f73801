/*
 * Describes one administrator as the client returns it: identity, names, provider details, email
 * preferences, pending status, timestamps and an ETag. AdministratorAccessPolicyResult derives
 * from it, and AdministratorsResult returns lists of it.
 */
using System;
using System.Collections.Generic;

namespace Obrotro.CloudServices.Administrators.Client.Models
{
    public class AdministratorResult
    {
        public string CustomerId { get; set; }
        public string UcOid { get; set; }
        public string UserId { get; set; }
        public AdministratorType? Type { get; set; }
        public AdministratorAccessType? AccessType { get; set; }
        public string ServiceProfile { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string DisplayName { get; set; }
        public string Email { get; set; }
        public AdministratorProviderType? ProviderType { get; set; }
        public string ProviderId { get; set; }
        public IDictionary<string, string> ProviderProperties { get; set; }
        public string ExternalOid { get; set; }
        /// <summary>
        /// EmailPreferences is a raw string, while NotificationsEmailPreferences holds the
        /// structured form.
        /// </summary>
        public string EmailPreferences { get; set; }
        public AdministratorNotificationsEmailsPreferences NotificationsEmailPreferences { get; set; }
        public string AuthDomain { get; set; }
        /// <summary>
        /// Pending is a plain bool, so it reads false when never set, while InvitationExpired stays
        /// null.
        /// </summary>
        public bool Pending { get; set; }
        public bool? InvitationExpired { get; set; }
        public string[] LegacyProviders { get; set; }
        public DateTime? CreatedDate { get; set; }
        public DateTime? UpdatedDate { get; set; }
        public string ETag { get; set; }
    }
}
