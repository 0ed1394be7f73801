/*
 * Groups synchronization results in a list. There is no validation and no initializer, so Items is
 * null on a new instance. The sample shows one user with an add on one offering and a remove on
 * another, each operation written with SynchronizationOperation's ToString().
 */
using Obrotro.CloudServices.Cws.Api.SubscriptionSynchronizationModels;
using System.Collections.Generic;

namespace Obrotro.CloudServices.Cws.Api.SubscriptionSynchronizationModels
{
    public sealed class SynchronizationResultsModel
    {
        public IList<SynchronizationResultModel> Items { get; set; }

        internal static SynchronizationResultsModel Sample
        {
            get
            {
                return new SynchronizationResultsModel
                {
                    Items = new List<SynchronizationResultModel>
                    {
                        new SynchronizationResultModel
                        {
                            // Both entries repeat the same UserId, so a user's actions appear as
                            // separate entries rather than being merged into one.
                            UserId = "tinabelcher/AD/bobsburgers.local/S-1-44-348",
                            OfferingId = "xenmobile-1",
                            ServiceId = "XenMobile",
                            Operation = (SynchronizationOperation.AddSubscriber).ToString()
                        },
                        new SynchronizationResultModel
                        {
                            UserId = "tinabelcher/AD/bobsburgers.local/S-1-44-348",
                            OfferingId = "ralvevan-2",
                            ServiceId = "RalveVan",
                            Operation = (SynchronizationOperation.RemoveSubscriber).ToString()
                        }
                    }
                };
            }
        }
    }
}
