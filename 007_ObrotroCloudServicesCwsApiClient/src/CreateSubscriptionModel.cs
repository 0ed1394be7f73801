using System.ComponentModel.DataAnnotations;

namespace Obrotro.CloudServices.Cws.ApiClient
{
    /// <summary>
    ///     Model for creating a new subscription
    /// </summary>
    public sealed class CreateSubscriptionModel
    {
        /// <summary>
        ///     Workspace ID (or social name if user subscription) for the subscription. This can be a string in format user.subscriptionid@organizationId.
        ///     This is useful if you are unsure if the value is GUID or a Social name
        /// </summary>
        [Required]
        public string WorkspaceId { get; set; }

        /// <summary>
        ///     User ID (or social name?) for the subscription.
        /// </summary>
        [Required]
        public string UserId { get; set; }

        /// <summary>
        ///     Type of owner for the subscription.
        /// </summary>
        [Required]
        public string OwnerType { get; set; }

        /// <summary>
        ///     Username of the subscription. This should not be used while creating the subscription but is populated on all get operations.
        /// </summary>
        public string Username { get; set; }

        /// <summary>
        ///     Subscriber's email address. This should not be used while creating the subscription but is populated on all get operations.
        /// </summary>
        public string UserEmail { get; set; }

        /// <summary>
        ///     Subscriber's display name. This should not be used while creating the subscription but is populated on all get operations.
        /// </summary>
        public string UserDisplayName { get; set; }
    }
}
