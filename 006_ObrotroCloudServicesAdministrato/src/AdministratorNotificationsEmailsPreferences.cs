/*
 * Holds an administrator's email notification settings: a master switch, the subscribed
 * notification types and when sending was enabled, each of which can be left null.
 */
using System;
using System.Collections.Generic;

namespace Obrotro.CloudServices.Administrators.Client.Models
{
    public sealed class AdministratorNotificationsEmailsPreferences
    {
        public bool? SendNotificationEmails { get; set; }
        public IList<AdministratorNotification> NotificationsSubscribed { get; set; }
        public DateTime? EnabledDate { get; set; }
    }
}
