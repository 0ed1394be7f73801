/*
 * Wraps subscription entries under a single Items list.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Obrotro.CloudServices.Cws.ApiClient
{
    public sealed class GetSubscriptionsModel
    {
        public IList<SubscriptionModel> Items { get; set; }
    }
}
