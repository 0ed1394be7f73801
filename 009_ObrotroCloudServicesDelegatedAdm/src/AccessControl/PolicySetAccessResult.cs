/*
 * Reports whether access was granted and, as a list of names, which policies were denied.
 */
using System.Collections.Generic;

    namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models.AccessControl
    {
        public sealed class PolicySetAccessResult
        {
            public bool AccessGranted { get; set; }

            public IList<string> DeniedPolicies { get; set; }
        }
    }
