/*
 * Carries the scope options for a policy: a flag marking all scopes as selected, and the list of
 * individual scope choices.
 */
using System.Collections.Generic;

    namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models.AccessControl
    {
        public sealed class AdministratorAccessScopeChoices
        {
            public bool AllScopesSelected { get; set; }

            public IEnumerable<AdministratorAccessScopeChoicesModel> Choices { get; set; }
        }
    }
