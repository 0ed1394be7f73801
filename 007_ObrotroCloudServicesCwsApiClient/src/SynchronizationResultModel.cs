/*
 * One synchronization result links a user, offering and service to an operation string;
 * SynchronizationResultsModel wraps several of them under Items.
 */
using System.Collections.Generic;

namespace Obrotro.CloudServices.Cws.ApiClient
{
    public sealed class SynchronizationResultModel
    {
        public string UserId { get; set; }

        public string OfferingId { get; set; }

        public string ServiceId { get; set; }

        public string Operation { get; set; }
    }

    public sealed class SynchronizationResultsModel
    {
        public IList<SynchronizationResultModel> Items { get; set; }
    }
}
