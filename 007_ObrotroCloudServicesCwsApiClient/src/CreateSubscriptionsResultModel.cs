using System.Collections.Generic;

namespace Obrotro.CloudServices.Cws.ApiClient
{
    /// <summary>
    /// Holds both outcomes at once, so successes and errors can appear together in one bulk result.
    /// </summary>
    public sealed class CreateSubscriptionsResultModel
    {
        /// <summary>
        ///     List of subscriptions created successfully
        /// </summary>
        public IList<SubscriptionModel> Items { get; set; }

        /// <summary>
        ///     List of errors while creating subscriptions
        /// </summary>
        public IList<CreateSubscriptionErrorModel> Errors { get; set; }
    }
}
