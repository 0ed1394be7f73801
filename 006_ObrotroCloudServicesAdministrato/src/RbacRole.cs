/*
 * Describes a role in one service with its permissions, scopes and named scope choices, listed in
 * AdministratorAccessPolicyResult.
 */
using System.Collections.Generic;

namespace Obrotro.CloudServices.Administrators.Client.Models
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
