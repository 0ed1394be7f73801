/*
 * Wraps directory search hits as SearchUserResultModel entries. Results starts as an empty list,
 * so a new instance holds null only if a caller assigns null explicitly.
 */
using System.Collections.Generic;
using Obrotro.CloudServices.ApiModels.Sanitize;
using Obrotro.CloudServices.ApiModels.Validation;

namespace Obrotro.CloudServices.Cws.Api.UserModels
{
    public class UserResultsModel
    {
        [Sanitize]
        [ApiModels.Validation.Collection]
        public IList<SearchUserResultModel> Results { get; set; } = new List<SearchUserResultModel>();

        /// <summary>
        /// Builds two user entries with distinct Identity values and IsGroup set to false.
        /// UserGroupList and IdentityInformation stay null in both.
        /// </summary>
        internal static UserResultsModel Sample
        {
            get
            {
                return new UserResultsModel
                {
                    Results = new List<SearchUserResultModel>
                    {
                        new SearchUserResultModel
                        {
                            // Identity holds a SID-shaped string here, but the only check on it is
                            // the 8192-character StringLength limit, not a format check.
                            Identity = "S-1-5-21-2952603266-2824518427-1969383326-1616",
                            AccountName = "BobBelecher",
                            DisplayName = "Bob Belecher",
                            Email = "Bob.Belecher@bobsburgers.net",
                            IsGroup = false
                        },
                        new SearchUserResultModel
                        {
                            Identity = "S-1-5-21-2952603266-2824518427-1969383326-1717",
                            AccountName = "LouiseBelecher",
                            DisplayName = "Louise Belecher",
                            Email = "Louise.Belecher@bobsburgers.net",
                            IsGroup = false
                        }
                    }
                };
            }
        }
    }
}
