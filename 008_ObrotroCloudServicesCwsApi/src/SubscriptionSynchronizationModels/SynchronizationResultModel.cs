/*
 * Records one subscription-synchronization action: the user, offering and service it touched, and
 * the operation. The operation is stored as a SynchronizationOperation name produced by
 * ToString().
 */
using Obrotro.CloudServices.Cws.Api.SubscriptionSynchronizationModels;

namespace Obrotro.CloudServices.Cws.Api.SubscriptionSynchronizationModels
{
    public sealed class SynchronizationResultModel
    {
        public string UserId { get; set; }

        public string OfferingId { get; set; }

        public string ServiceId { get; set; }

        /// <summary>
        /// A plain string with no enum check, so any text can be assigned.
        /// </summary>
        public string Operation { get; set; }

        internal static SynchronizationResultModel Sample
        {
            get
            {
                return new SynchronizationResultModel
                {
                    UserId = "tinabelcher/AD/bobsburgers.local/S-1-44-348",
                    OfferingId = "xenmobile-1",
                    ServiceId = "XenMobile",
                    Operation = (SynchronizationOperation.AddSubscriber).ToString()
                };
            }
        }
    }
}
