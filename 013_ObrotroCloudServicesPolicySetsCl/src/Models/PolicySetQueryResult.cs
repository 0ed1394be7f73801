/*
 * Deserialized response of a policy-set query, holding the returned policies.
 */
using System.Collections.Generic;

namespace Obrotro.CloudServices.PolicySets.Client.Models
{
    public sealed class PolicySetQueryResult
    {
        public IEnumerable<Policy> Policies { get; set; }
    }
}
