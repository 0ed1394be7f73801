/*
 * Describes a role within a service by name, holding permissions and scopes as plain strings
 * rather than the richer predefined types, plus its named scope choices.
 */
using System.Collections.Generic;

    namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models.AccessControl
    {
        public sealed class RbacRole
        {
            public string ServiceName { get; set; }

            public string Name { get; set; }

            public IEnumerable<string> Permissions { get; set; }

            public IEnumerable<string> Scopes { get; set; }

            public IEnumerable<ScopeChoice> ScopeChoices { get; set; }
        }
    }
