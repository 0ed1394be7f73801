/*
 * Holds the scope options for a policy, plus a flag marking that every scope is selected.
 */
using System.Collections.Generic;

namespace Obrotro.CloudServices.Administrators.Client.Models
{
    public sealed class AdministratorAccessScopeChoices
    {
        public bool AllScopesSelected { get; set; }

        public IEnumerable<AdministratorAccessScopeChoicesModel> Choices { get; set; }
    }
}
