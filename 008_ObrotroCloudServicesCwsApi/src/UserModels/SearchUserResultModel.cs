using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Obrotro.CloudServices.ApiModels.Sanitize;
using Obrotro.CloudServices.ApiModels.Validation;

namespace Obrotro.CloudServices.Cws.Api.UserModels
{
    /// <summary>
    /// A single user or group match. IsGroup tells which kind it is, and UserGroupList and
    /// IdentityInformation are left null unless the caller fills them.
    /// </summary>
    public class SearchUserResultModel
    {
        /// <summary>
        /// The Identity that matched the search results
        /// </summary>
        [Sanitize]
        [StringLength(8 * 1024)]
        public string Identity { get; set; }

        /// <summary>
        /// An account name from the search results that doesn't include the domain
        /// </summary>
        [Sanitize]
        [Identifier]
        public string AccountName { get; set; }

        /// <summary>
        /// The display name of the user/group from the search results
        /// </summary>
        [Sanitize]
        [Identifier]
        public string DisplayName { get; set; }

        /// <summary>
        /// The email address of the user/group from the search results
        /// </summary>
        [Sanitize]
        [EmailAddress]
        public string Email { get; set; }

        /// <summary>
        /// True if the search result to which this result corresponds
        /// is a group, false it it's a user.
        /// </summary>
        public bool IsGroup { get; set; }

        /// <summary>
        /// Gets or sets the group(s) in which the user is a member
        /// </summary>
        [Sanitize]
        [ApiModels.Validation.Collection]
        public List<string> UserGroupList { get; set; }

        /// <summary>
        /// Credential information of the account.
        /// </summary>
        [Sanitize]
        public UserIdentityInformationModel IdentityInformation { get; set; }

        /// <summary>
        /// Documentation example. UserGroupList and IdentityInformation are left null, as they are
        /// in a bare search hit.
        /// </summary>
        internal static SearchUserResultModel Sample
        {
            get
            {
                return new SearchUserResultModel
                {
                    Identity = "S-1-5-21-2952603266-2824518427-1969383326-1616",
                    AccountName = "BobBelecher",
                    DisplayName = "Bob Belecher",
                    Email = "Bob.Belecher@bobsburgers.net",
                    IsGroup = false
                };
            }
        }
    }
}
