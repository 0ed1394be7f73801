/*
 * Lists groups by reusing ApiGetUsersResult for each group entry. A group entry sets IsGroup and
 * IsSecurityGroup and gives GroupScope as a string such as "Global". It leaves user-only fields
 * such as UserPrincipalName, Email, address and phone numbers null.
 */
using System;
using System.Collections.Generic;

namespace Obrotro.CloudServices.Identity.Api
{
    /// <summary>
    /// Data model used with Get User Groups API service (ver 2.0)
    /// </summary>
    public class ApiGetForestDomainUserGroupsResult
    {
        /// <summary>
        /// Array of User groups
        /// </summary>
        public IEnumerable<ApiGetUsersResult> Items { get; set; }

        /// <summary>
        /// Sample Data Model
        /// </summary>
        public static ApiGetForestDomainUserGroupsResult Sample
        {
            get
            {
                // The single group entry is built inline rather than taken from
                // ApiGetUsersResult.Sample, which describes a user. Its Guid matches the first
                // group identifier in the ApiForestDomainUserGroupResult sample. Its own
                // UserGroupList holds one SID.
                var users = new ApiGetUsersResult
                {
                    AccountName = "Domain Users",
                    UserPrincipalName = null,
                    DisplayName = null,
                    SecurityId = "S-1-5-21-2775241788-1984989486-1945496558-513",
                    IsGroup = true,
                    GroupScope = "Global",
                    IsEnabled = true,
                    IsAccountLocked = false,
                    IsSecurityGroup = true,
                    GroupCategory = GroupCategory.Security,
                    UserGroupList = new List<string> { "S-1-5-32-545" },
                    DomainName = "example.com",
                    ForestName = "example.com",
                    DaysUntilPasswordExpiry = 0,
                    PasswordNeverExpires = false,
                    Guid = new Guid("B805F2CD-F01E-4863-9BF7-C1E2AF487FCF"),
                    Name = "Domain Users",
                    DistinguishedName = "CN=Domain Users,CN=Users,DC=example,DC=com",
                    CanonicalName = "example.com/Users/Domain Users",
                    Email = null,
                    StreetAddress = null,
                    City = null,
                    State = null,
                    Country = null,
                    WorkPhone = null,
                    HomePhone = null,
                    MobilePhone = null,
                };
                var result = new ApiGetForestDomainUserGroupsResult();
                // Wraps the one entry in an array and assigns it to Items, which is typed as
                // IEnumerable.
                var items = new ApiGetUsersResult[]
                {
                    users
                };

                result.Items = items;
                return result;
            }
        }
    }
}
