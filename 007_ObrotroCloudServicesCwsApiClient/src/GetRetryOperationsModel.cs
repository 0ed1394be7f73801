/*
 * Wraps retry operation entries under a single Items list.
 */
using System.Collections.Generic;

namespace Obrotro.CloudServices.Cws.ApiClient
{
    public sealed class GetRetryOperationsModel
    {
        public IList<RetryOperationModel> Items { get; set; }
    }
}
