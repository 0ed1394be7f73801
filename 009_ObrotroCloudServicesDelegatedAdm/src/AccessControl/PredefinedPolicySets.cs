/*
 * Wraps a sequence of PredefinedPolicy items in a single object.
 */
using System.Collections.Generic;

    namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models.AccessControl
    {
        public sealed class PredefinedPolicySets
        {
            public IEnumerable<PredefinedPolicy> PredefinedPolicies { get; set; }
        }
    }
