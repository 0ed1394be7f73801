/*
 * Describes a predefined policy for JSON: its names and localized names, internal flag, owning
 * service, access scope, checkable state, and its permissions, scopes and scope choices.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

    namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models.AccessControl
    {
        public sealed class PredefinedPolicy 
        {
            public string Name { get; set; }

            public bool IsInternal { get; set; }

            /// <summary>
            /// Maps keys to localized names, kept alongside the single DisplayName string.
            /// </summary>
            public IDictionary<string, string> LocalizedName { get; set; } 

            public string DisplayName { get; set; }

            public string ServiceName { get; set; }

            /// <summary>
            /// Json.NET writes and reads this as the enum member name rather than its numeric
            /// value.
            /// </summary>
            [JsonConverter(typeof(StringEnumConverter))]
            public AccessScopeType AccessScope { get; set; }

            public PolicyProperty<bool> Checkable { get; set; }

            public IEnumerable<PredefinedPermission> Permissions { get; set; }

            public IEnumerable<PredefinedScope> Scopes { get; set; }

            public IEnumerable<PredefinedScopeChoice> ScopeChoices { get; set; }
        }
    }
