using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models
{
  /// <summary>
  /// Administrator notification type
  /// </summary>
  public sealed class AdministratorNotification
  {
    /// <summary>
    /// notification type
    /// </summary>
    public AdministratorNotificationType Type { get; set; }
    
    /// <summary>
    /// Is only used when enabling or disabling, not during the response 
    /// </summary>
    public bool? Enabled { get; set; }
  }
}
