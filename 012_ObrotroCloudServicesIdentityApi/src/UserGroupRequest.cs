namespace Obrotro.CloudServices.Identity.Api
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;

    /// <summary>
    /// Request containing the user group membership information.
    /// </summary>
    public class UserGroupRequest
    {
        /// <summary>
        /// Gets or Sets TheAction to be performed during the request.
        /// Valid Values are JoinGroup or LeaveGroup.
        /// </summary>
        [Required]
        public string Action { get; set; }

        /// <summary>
        /// Gets or sets a list of the UserIdentifiers.
        /// </summary>
        [Required]
        public IEnumerable<EntityIdentifierModel> GroupIdentifiers { get; set; }

        /// <summary>
        /// Gets a sample of the Requestto show as Swagger sample.
        /// </summary>
        public static UserGroupRequest Sample
        {
            get
            {
                // Action is required but left null in the sample, and its valid text values are
                // JoinGroup or LeaveGroup.
                var sample = new UserGroupRequest();
                sample.GroupIdentifiers = new EntityIdentifierModel[] { EntityIdentifierModel.Sample };

                return sample;
            }
        }
    }
}
