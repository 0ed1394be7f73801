/*
 * Describes a subscription: an owner type, which is the only required field, plus the workspace,
 * the user's email, display name, id, username, forest and domain, a state string and optional
 * created, updated and deleted times. DeleteSubscriptionModel, marked Obsolete, carries only a
 * required Id.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Obrotro.CloudServices.Cws.ApiClient
{
    public sealed class SubscriptionModel
    {
        public string Id { get; set; }

        [Required]
        public string OwnerType { get; set; }

        public string WorkspaceId { get; set; }

        public string UserEmail { get; set; }

        public string UserDisplayName { get; set; }

        public string UserId { get; set; }

        public string Username { get; set; }

        public string State { get; set; }

        public string UserForest { get; set; }

        public string UserDomain { get; set; }

        public DateTime? CreatedDate { get; set; }

        public DateTime? UpdatedDate { get; set; }

        public DateTime? DeletedDate { get; set; }
    }

    /// <summary>
    /// Any use of this type raises an Obsolete warning at build time, with no message text.
    /// </summary>
    [Obsolete]
    public sealed class DeleteSubscriptionModel
    {
        [Required]
        public string Id { get; set; }
    }
}
