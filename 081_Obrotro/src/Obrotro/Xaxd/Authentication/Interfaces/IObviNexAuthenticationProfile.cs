/*
 * Extends the profile contract with account identifiers, keys, a bearer token, service and route
 * details, a mode of type ObviNexProfileType, and an event raised through ServiceKeyChanged.
 */
using System;
using System.Xml.Serialization;
using Obrotro.Xaxd.Utils.Serialization;
using Newtonsoft.Json;

namespace Obrotro.Xaxd.Authentication.Interfaces
{
    public interface IObviNexAuthenticationProfile : IAuthenticationProfile
    {
        ObviNexProfileType ProfileType { get; }
        string CustomerId { get; }
        string ApiKey { get; }

        [JsonEncrypt]
        string SecretKey { get; }

        [JsonEncrypt]
        string ServiceKey { get; }

        [JsonEncrypt]
        string BearerToken { get; }

        string ServiceName { get; }
        string InstanceId { get; }
        string RouteTemplate { get; }

        /// <summary>
        /// Ignored by both JSON and XML serialization, unlike RouteTemplate, so it is never written
        /// out with the profile.
        /// </summary>
        [JsonIgnore]
        [XmlIgnore]
        string CustomerRouteTemplate { get; }

        event EventHandler ServiceKeyChanged;
    }
}
