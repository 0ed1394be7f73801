/*
 * Returns the outcome of a batch subscription create, with created subscriptions in Items and
 * per-entity failures in Errors. Items carries Collection(AllowEmpty = false), while Errors uses
 * the attribute's defaults, so the two lists are validated under different rules. The sample fills
 * both lists at once: two subscriptions in the Creating state alongside one error.
 */
using Obrotro.CloudServices.ApiModels.Sanitize;
using Obrotro.CloudServices.ApiModels.Validation;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Obrotro.CloudServices.Cws.Api.SubscriptionModels
{
    public sealed class CreateSubscriptionsResultModel
    {
        /// <remark>
        ///Associated Errors, pertaining to failed entities, can be identified by searching through the error collection                
        ///for collection[x].UserId = Items[y].UserId, where x and y are indices of collection.
        /// </remark>
        [Sanitize]
        [ApiModels.Validation.Collection(AllowEmpty = false)]
        public IList<SubscriptionModel> Items { get; set; }

        /// <summary>
        /// Sets no AllowEmpty option, unlike Items, so the attribute's default decides how an empty
        /// error list is treated.
        /// </summary>
        [Sanitize]
        [ApiModels.Validation.Collection]
        public IList<CreateSubscriptionErrorModel> Errors { get; set; }

        /// <summary>
        /// Each read builds new lists. The error entry leaves StatusCode null, and the two
        /// subscriptions differ only in the last character of their Id and in their user fields.
        /// </summary>
        internal static CreateSubscriptionsResultModel Sample
        {
            get
            {
                return new CreateSubscriptionsResultModel
                {
                    Items = new List<SubscriptionModel>
                    {
                        new SubscriptionModel
                        {
                            // OwnerType is not set here, so it takes the enum's default value.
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
                    },
                    Errors = new List<CreateSubscriptionErrorModel>
                    {
                        new CreateSubscriptionErrorModel
                        {
                            Message = "friendly error description",
                            Detail = "exception details"
                        }
                    }
                };
            }
        }
    }
}
