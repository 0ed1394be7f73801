/*
 * Severity levels of administrator notifications; the attribute makes Newtonsoft.Json serialize
 * them as names rather than numbers.
 */
using Newtonsoft.Json;

namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models
{
    [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum AdministratorNotificationType
    {
        Error,
        Warning,
        Information,
        Critical,
        Undefined = int.MaxValue
    }
}
