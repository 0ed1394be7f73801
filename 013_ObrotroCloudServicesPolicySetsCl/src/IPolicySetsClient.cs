/*
 * Contract for a disposable client that looks up policies for a set of policy-set identities.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Obrotro.CloudServices.PolicySets.Client.Models;

namespace Obrotro.CloudServices.PolicySets.Client
{
    public interface IPolicySetsClient : IDisposable
    {
        /// <summary>
        /// In PolicySetsClient, a null token means no cancellation.
        /// </summary>
        Task<PolicySetQueryResult> QueryPolicySetsAsync(IEnumerable<PolicySetIdentity> identities, CancellationToken? cancellationToken = null);
    }
}
