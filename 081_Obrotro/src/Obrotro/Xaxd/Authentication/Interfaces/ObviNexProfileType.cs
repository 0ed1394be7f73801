/*
 * Lists the modes a profile of this account kind can take, read and written as names in JSON like
 * AuthenticationProfileType.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Obrotro.Xaxd.Authentication.Interfaces
{
    [JsonConverter(typeof(StringEnumConverter))]
    public enum ObviNexProfileType
    {
        None,
        OnPrem,
        CloudMC,
        CloudApi,
        CloudToken,
        CloudServiceKey,
        CloudServiceKeyAndToken,
        Disabled,
        AuthCodeAllowClientSecretCache
    }
}
