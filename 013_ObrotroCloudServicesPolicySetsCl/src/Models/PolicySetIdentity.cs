/*
 * Names one policy set by type and id, and PolicySetsClient requires both to be non-empty.
 */
using System;

namespace Obrotro.CloudServices.PolicySets.Client.Models
{
    public sealed class PolicySetIdentity
    {
        public string Type { get; set; }
        public string Id { get; set; }
    }
}
