/*
 * Authentication result model that carries everything ApiGetUsersResult holds about a user, plus
 * DenySecurityIdList, a list of security ID strings. The Sample builds one complete user. That
 * user has one group SID in UserGroupList and one SID in DenySecurityIdList.
 */
using System;
using System.Collections.Generic;

namespace Obrotro.CloudServices.Identity.Api
{
    /// <summary>
    /// Data model used with Authenticate user API service (ver 2.0)
    /// </summary>
    public class ApiAuthenticateUserResult : ApiGetUsersResult
    {
        /// <summary>
        /// List of denied Security Ids.
        /// </summary>
        public List<string> DenySecurityIdList { get; set; }
        /// <summary>
        /// Because this is expression-bodied, each read builds a new object. The sample pairs
        /// DaysUntilPasswordExpiry -1 with PasswordNeverExpires true and leaves GroupScope null for
        /// this non-group account. IsEnabled and IsAccountLocked are not assigned here.
        /// </summary>
        internal static new ApiAuthenticateUserResult Sample =>
            new ApiAuthenticateUserResult
            {
                AccountName = "casey.fielding",
                UserPrincipalName = "casey.fielding@eng.example.com",
                FirstName = "Casey",
                LastName = "Fielding",
                DisplayName = "Casey Fielding",
                SecurityId = "S-1-5-21-2775241788-1984989486-1945496558-1108",
                IsGroup = false,
                GroupScope = null,
                IsSecurityGroup = false,
                GroupCategory = GroupCategory.Security,
                UserGroupList = new List<string> {"S-1-5-21-2775241788-1984989486-1945496558-513"},
                DomainName = "eng.example.com",
                ForestName = "example.com",
                DaysUntilPasswordExpiry = -1,
                PasswordNeverExpires = true,
                Guid = new Guid("7D7AA75A-B406-4449-BF13-4061CFCA3F36"),
                Name = "Casey Fielding",
                DistinguishedName = "CN=Casey Fielding,CN=Users,DC=eng,DC=example,DC=com",
                CanonicalName = "eng.example.com/MyUsers/Casey Fielding",
                Email = "casey.fielding@mail.example",
                StreetAddress = "100 Sample Avenue",
                City = "Sampletown",
                State = "ST",
                Country = "US",
                WorkPhone = "555-555-0100",
                HomePhone = "555-555-0101",
                MobilePhone = "555-555-0102",
                DenySecurityIdList = new List<string> { "S-1-5-21-2775241788-1984989486-1945496558-514" }
            };
    }
}
