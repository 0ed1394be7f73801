/*
 * Per-group outcome of adding users to, or removing them from, groups. Each item names a group
 * through an EntityIdentifierModel and reports IsSuccessful together with ErrorDetails, so one
 * response can mix successes and failures.
 */
using System.Collections.Generic;

namespace Obrotro.CloudServices.Identity.Api
{
    /// <summary>
    /// API model for Add /Remove user members to /from groups
    /// </summary>
    public class ApiForestDomainUserGroupResult
    {
        /// <summary>
        /// Each entry reports the result for one group. The property is typed as IEnumerable, and
        /// the sample fills it with an array.
        /// </summary>
        public IEnumerable<UserGroupsResult> Items { get; set; }

        /// <summary>
        /// Sample Data Model
        /// </summary>
        public static ApiForestDomainUserGroupResult Sample
        {
            get
            {
                var result = new ApiForestDomainUserGroupResult
                {
                    Items = new UserGroupsResult[]
                    {
                        new UserGroupsResult
                        {
                            // A group can be identified by Guid or by Name. This entry uses the
                            // Guid form with an empty ErrorDetails, while the second entry uses
                            // Name and carries a failure message.
                            GroupIdentifier = new EntityIdentifierModel
                            {
                                EntityIdType = IdentifierType.Guid,
                                EntityId = "b805f2cd-f01e-4863-9bf7-c1e2af487fcf"
                            },
                            IsSuccessful = true,
                            ErrorDetails = ""
                        },
                        new UserGroupsResult
                        {
                            GroupIdentifier = new EntityIdentifierModel
                            {
                                EntityIdType = IdentifierType.Name,
                                EntityId = "Domain Users"
                            },
                            IsSuccessful = false,
                            ErrorDetails = "Error trying to Add user to Group. Details..."
                        }
                    }
                };
                return result;
            }
        }
    }
}
