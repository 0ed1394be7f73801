/*
 * Wraps a list of subscriptions returned by a query, validated by the Collection attribute at its
 * defaults. Items has no initializer, unlike the user result models, so a newly constructed
 * instance holds null rather than an empty list until a caller assigns one.
 */
using Obrotro.CloudServices.ApiModels.Sanitize;
using Obrotro.CloudServices.ApiModels.Validation;
using System.Collections.Generic;

namespace Obrotro.CloudServices.Cws.Api.SubscriptionModels
{
    public sealed class GetSubscriptionsModel
    {
        [Sanitize]
        [ApiModels.Validation.Collection]
        public IList<SubscriptionModel> Items { get; set; }

        /// <summary>
        /// Builds two subscriptions that share one WorkspaceId and are both in the Creating state.
        /// OwnerType, the dates, UserForest and userDomain are left at their defaults.
        /// </summary>
        internal static GetSubscriptionsModel Sample
        {
            get
            {
                return new GetSubscriptionsModel
                {
                    Items = new List<SubscriptionModel>
                    {
                        new SubscriptionModel
                        {
                            // The two Ids differ only in their final hex digit, so both stay
                            // well-formed GUID strings for the GuidDataType check on
                            // SubscriptionModel.Id.
                            Id = "8fd094be-554f-4640-b3cf-6888719b997a",
                            WorkspaceId = "406a5541-5356-40db-81e1-024bece05baf",
                            UserId = "bobbelcher/AD/bobsburgers.local/S-1-44-347",
                            UserEmail = "Bob.Belcher@bobsburgers.local",
                            Username = "Bob Belecher",
                            UserDisplayName = "Bob Belecher",
                            State = EntityState.Creating
                        },
                        new SubscriptionModel
                        {
                            Id = "8fd094be-554f-4640-b3cf-6888719b997b",
                            WorkspaceId = "406a5541-5356-40db-81e1-024bece05baf",
                            UserId = "tinabelcher/AD/bobsburgers.local/S-1-44-348",
                            UserEmail = "Tina.Belcher@bobsburgers.local",
                            Username = "Tina Belecher",
                            UserDisplayName = "Tina Belecher",
                            State = EntityState.Creating
                        }
                    }
                };
            }
        }
    }
}
