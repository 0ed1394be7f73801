/*
 * Names one group of scopes offered as a choice within an RbacRole.
 */
using System.Collections.Generic;

namespace Obrotro.CloudServices.Administrators.Client.Models
{
    public sealed class ScopeChoice
    {
        public string Name { get; set; }
        public IEnumerable<string> Scopes { get; set; }
    }
}
