/*
 * Names a permission and its service; the StringEnumConverter makes Json.NET read and write
 * AccessScope as the enum member name rather than a number.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

    namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models.AccessControl
    {
        public sealed class PredefinedPermission
        {
            public string Name { get; set; }

            [JsonConverter(typeof(StringEnumConverter))]
            public AccessScopeType AccessScope { get; set; }

            public string Service { get; set; }
        }
    }
