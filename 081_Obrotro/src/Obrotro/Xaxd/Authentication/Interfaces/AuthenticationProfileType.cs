/*
 * Lists the kinds of authentication profile; the converter makes Json.NET read and write each
 * value by name, so renaming a member breaks stored JSON.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Obrotro.Xaxd.Authentication.Interfaces
{
    [JsonConverter(typeof(StringEnumConverter))]
    public enum AuthenticationProfileType
    {
        None, 
        AzureAD,
        Cwc,
        ObviNex,
        Bearer,
        Windows,
        StaticToken
    }
}
