using System.Collections.Generic;

namespace Obrotro.CloudServices.Cws.ApiClient
{
    /// <summary>
    /// Bulk subscription request; Items is not marked Required, so a null list passes annotation
    /// validation.
    /// </summary>
    public sealed class CreateSubscriptionsModel
    {
        /// <summary>
        ///     List of subscription models to be subscribed
        /// </summary>
        public IList<CreateSubscriptionModel> Items { get; set; }

        /// <summary>
        ///     Indicates whether the subscribers specified by the subscription should be notified using email. 
        /// </summary>
        public bool NotifySubscribers { get; set; }
    }
}
