/*
 * Data shape for one returned policy, holding two string sequences: permissions and scopes.
 */
using System.Collections.Generic;

namespace Obrotro.CloudServices.PolicySets.Client.Models
{
    public sealed class Policy
    {
        public IEnumerable<string> Permissions { get; set; }
        public IEnumerable<string> Scopes { get; set; }
    }
}
