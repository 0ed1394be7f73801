using System.Collections.Generic;
using Obrotro.CloudServices.Cws.Api.Validation;
using Obrotro.CloudServices.ApiModels.Sanitize;
using Obrotro.CloudServices.ApiModels.Validation;
using System.ComponentModel.DataAnnotations;

namespace Obrotro.CloudServices.Cws.Api.SubscriptionModels
{
    /// <summary>
    /// Batch create request. Items must be present and non-empty for the request to validate.
    /// </summary>
    public sealed class CreateSubscriptionsModel
    {
        /// <remark>
        /// NOTE: WorkspaceId is not yet used by this API. Namely, the WorkspaceId must be the same 
        /// for all requests and CWS does not support creating subscriptions for multiple workspaces.
        /// </remark>
        [Sanitize]
        [ApiModels.Validation.Collection(AllowEmpty = false)]
        public IList<CreateSubscriptionModel> Items { get; set; }

        /// <summary>
        /// Defaults to false, so subscribers are only notified when the request opts in.
        /// </summary>
        public bool NotifySubscribers { get; set; }

        internal static CreateSubscriptionsModel Sample
        {
            get
            {
                return new CreateSubscriptionsModel
                {
                    Items = new List<CreateSubscriptionModel>
                    {
                        new CreateSubscriptionModel
                        {
                            // This UserId has an extra path segment compared with the
                            // single-create example, so the segment count in a user id is not
                            // fixed.
                            WorkspaceId = "406a5541-5356-40db-81e1-024bece05baf",
                            UserId ="bobsburgers/AD/bobsburger.local/burgers.bobsburgers.local/S-1-44-347",
                            UserEmail = "Bob.Belcher@bobsburgers.local",
                            Username = "Bob Belecher",
                            UserDisplayName = "Bob Belecher"
                        },                       
                    },
                    NotifySubscribers = true
                };
            }
        }
    }
}
