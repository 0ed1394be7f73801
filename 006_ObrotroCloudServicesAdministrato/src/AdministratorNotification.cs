/*
 * Pairs a notification type with an optional enabled setting.
 */
namespace Obrotro.CloudServices.Administrators.Client.Models
{
    public sealed class AdministratorNotification
    {
        public AdministratorNotificationType Type { get; set; }
        public bool? Enabled { get; set; }
    }

    public enum AdministratorNotificationType
    {
        Error,
        Warning,
        Information,
        Critical,
        /// <summary>
        /// Undefined sits at int.MaxValue, so an unset value of this type is Error (0), not
        /// Undefined.
        /// </summary>
        Undefined = 0x7fffffff
    }
}
