/*
 * Extends the shared profile fields with two runtime flags that Json.NET leaves out of JSON, and a
 * method returning the profile as a string.
 */
using Newtonsoft.Json;

namespace Obrotro.Xaxd.Authentication.Interfaces
{
    public interface IAuthenticationProfile : IAuthenticationProfileBase
    {
        [JsonIgnore]
        bool InMemoryOnly { get; set; }
        [JsonIgnore]
        bool IsAutoImported { get; set; }

        string ToJson();
    }
}
