using System;
using System.Collections.Generic;
using Obrotro.CloudServices.ServiceRuntime.ApiClient.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models
{
  /// <summary>
  /// Administrator email notification preferences
  /// </summary>
  public sealed class AdminiatratorNotificationsEmailsPreferences
  {
    /// <summary>
    /// If email notification are enabled
    /// </summary>
    public bool? SendNotificationEmails { get; set; }

    /// <summary>
    /// The specific notifications enroll from an administrator
    /// </summary>
    public IList<AdministratorNotification> NotificationsSubscribed { get; set; }

    /// <summary>
    /// last updated date
    /// </summary>
    public DateTime? EnabledDate { get; set; }
  }
}
