/*
 * Wraps a sequence of Policy objects, each comparable by value through Policy.Equals.
 */
using System.Collections.Generic;

    namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models.AccessControl
    {
        public sealed class PolicySetQueryResult
        {
            public IEnumerable<Policy> Policies { get; set; }
        }
    }
