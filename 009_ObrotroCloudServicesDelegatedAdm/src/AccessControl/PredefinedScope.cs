/*
 * Identifies a scope by customer scope type, service, instance and name; CustomerScope passes
 * through StringEnumConverter, so the JSON holds the enum member name.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

    namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models.AccessControl
    {
        public sealed class PredefinedScope
        {
            [JsonConverter(typeof(StringEnumConverter))]
            public CustomerScopeType CustomerScope { get; set; }

            public string Service { get; set; }

            public string Instance { get; set; }

            public string Name { get; set; }
        }
    }
