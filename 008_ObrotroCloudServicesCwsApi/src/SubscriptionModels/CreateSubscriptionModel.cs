using Obrotro.CloudServices.Cws.Api.Validation;
using Obrotro.CloudServices.ApiModels.Sanitize;
using Obrotro.CloudServices.ApiModels.Validation;
using System.ComponentModel.DataAnnotations;

namespace Obrotro.CloudServices.Cws.Api.SubscriptionModels
{
    /// <summary>
    /// Request to create one subscription. WorkspaceId must be a GUID. Username, UserEmail and
    /// UserDisplayName are optional display fields.
    /// </summary>
    public sealed class CreateSubscriptionModel
    {
        [Required]
        [Sanitize]
        [GuidDataType]
        public string WorkspaceId { get; set; }

        /// <remark>
        /// NOTE: If CreateSubscriptionModel.OwnerType is SubscriptionOwnerType.User and CreateSubscriptionModel.UserId is
        /// null or empty, CreateSubscriptionModel.UserId will be set to SubscriptionController.User.Identity.Key. 
        /// This means the Requester must be a known user
        /// </remark>
        [Required]
        [Sanitize]
        [StringLength(8 * 1024)]
        public string UserId { get; set; }

        /// <summary>
        /// With no explicit default, an omitted value deserializes to the enum's zero value, so
        /// Required does not by itself catch a missing value.
        /// </summary>
        [Required]
        public SubscriptionOwnerType OwnerType { get; set; }

        /// <remark>
        /// NOTE: If CreateSubscriptionModel.OwnerType is SubscriptionOwnerType.User, this value will be 
        /// looked up during the service request by calling BuildSubscriptionDisplayInformation, which 
        /// calls UserController.GetUsers. This implies the CreateSubscriptionModel.UserId is valid AND 
        /// CreateSubscriptionModel.OfferingId / SubscriptionController.User is authorized to get user information 
        /// for CreateSubscriptionModel.UserId.
        /// </remark>
        [Sanitize]
        [Name]
        public string Username { get; set; }

        /// <remark> 
        /// NOTE: If CreateSubscriptionModel.OwnerType is SubscriptionOwnerType.User, this value will be 
        /// looked up during the service request by calling BuildSubscriptionDisplayInformation, which 
        /// calls UserController.GetUsers. This implies the CreateSubscriptionModel.UserId is valid AND 
        /// CreateSubscriptionModel.OfferingId / SubscriptionController.User is authorized to get user information 
        /// for CreateSubscriptionModel.UserId, as well as CreateSubscriptionModel.OfferingId requires 'User.EmailAddress' 
        /// to be non-empty in VolumeContainerController.
        /// </remark>
        [Sanitize]
        [CustomEmailAddress(Required = false)]
        public string UserEmail { get; set; }

        /// <remark>
        /// NOTE: If CreateSubscriptionModel.OwnerType is SubscriptionOwnerType.User, this value will be 
        /// looked up during the service request by calling BuildSubscriptionDisplayInformation, which 
        /// calls UserController.GetUsers. This implies the CreateSubscriptionModel.UserId is valid AND 
        /// CreateSubscriptionModel.OfferingId / SubscriptionController.User is authorized to get user information 
        /// for CreateSubscriptionModel.UserId.
        /// </remark>
        [Sanitize]
        [Name]
        public string UserDisplayName { get; set; }

        /// <summary>
        /// OwnerType is not set here, so the example carries the enum's default member.
        /// </summary>
        internal static CreateSubscriptionModel Sample
        {
            get
            {
                return new CreateSubscriptionModel
                {
                    WorkspaceId = "406a5541-5356-40db-81e1-024bece05baf",
                    UserId = "bobsburgers/AD/bobsburgers.local/S-1-44-347",
                    UserEmail = "Bob.Belcher@bobsburgers.local",
                    Username = "Bob Belecher",
                    UserDisplayName = "Bob Belecher"
                };
            }
        }
    }
}
