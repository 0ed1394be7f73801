/*
 * Describes one subscription that links a user to a workspace, with an owner type, a lifecycle
 * state and nullable timestamps. Id and WorkspaceId use GuidDataType, the free-text user fields
 * are capped at 8192 characters, and OwnerType is the only property marked Required.
 */
using System;
using Obrotro.CloudServices.ApiModels.Sanitize;
using Obrotro.CloudServices.ApiModels.Validation;
using System.ComponentModel.DataAnnotations;

namespace Obrotro.CloudServices.Cws.Api.SubscriptionModels
{
    public sealed class SubscriptionModel
    {
        [Sanitize]
        [GuidDataType]
        public string Id { get; set; }

        /// <summary>
        /// OwnerType is a non-nullable enum, so an omitted value still arrives as the enum's
        /// default, and Required cannot tell a missing value from that default.
        /// </summary>
        [Required]
        public SubscriptionOwnerType OwnerType { get; set; }

        [Sanitize]
        [GuidDataType]
        public string WorkspaceId { get; set; }

        /// <summary>
        /// The DataAnnotations EmailAddress attribute accepts null, so an absent email passes
        /// validation.
        /// </summary>
        [Sanitize]
        [EmailAddress]
        public string UserEmail { get; set; }

        [Sanitize]
        [Name]
        public string UserDisplayName { get; set; }

        [Sanitize]
        [StringLength(8 * 1024)]
        public string UserId { get; set; }

        [Sanitize]
        [StringLength(8 * 1024)]
        public string Username { get; set; }

        public EntityState State { get; set; }

        [Sanitize]
        [StringLength(8 * 1024)]
        public string UserForest { get; set; }

        [Sanitize]
        [StringLength(8 * 1024)]
        public string userDomain { get; set; }

        /// <summary>
        /// The three dates are nullable, so an unset timestamp is null rather than
        /// DateTime.MinValue. The sample sets FailureDate to null explicitly.
        /// </summary>
        public DateTime? CreatedDate { get; set; }

        public DateTime? UpdatedDate { get; set; }

        public DateTime? FailureDate { get; set; }


        internal static SubscriptionModel Sample
        {
            get
            {
                return new SubscriptionModel
                {
                    Id = "8fd094be-554f-4640-b3cf-6888719b997a",
                    WorkspaceId = "406a5541-5356-40db-81e1-024bece05baf",
                    UserId = "bobsburgers/AD/bobsburgers.local/S-1-44-347",
                    UserEmail = "Bob.Belcher@bobsburgers.local",
                    Username = "Bob Belecher",
                    UserDisplayName = "Bob Belecher",
                    State = EntityState.Creating,
                    FailureDate = default(DateTime?)
                };
            }
        }
    }
}
