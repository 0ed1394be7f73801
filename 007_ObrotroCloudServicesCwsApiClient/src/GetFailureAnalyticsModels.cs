/*
 * A page of failure records with a NextToken that a FailureAnalyticsFilter can carry back.
 */
using System.Collections.Generic;

namespace Obrotro.CloudServices.Cws.ApiClient
{
    public sealed class GetFailureAnalyticsModels
    {
        public IList<FailureAnalyticsModel> Items { get; set; }

        public string NextToken { get; set; }
    }
}
