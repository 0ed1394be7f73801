/*
 * Groups a list of identities with a list of required policies, both mutable lists that callers
 * fill after construction.
 */
using System.Collections.Generic;

    namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models.AccessControl
    {
        public sealed class PolicySetAccessModel
        {
            public IList<PolicySetIdentity> Identities { get; set; }

            public IList<PolicySetAccessPolicy> RequiredPolicies { get; set; }
        }
    }
