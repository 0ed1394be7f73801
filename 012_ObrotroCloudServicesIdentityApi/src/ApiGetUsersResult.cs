namespace Obrotro.CloudServices.Identity.Api
{
    using System;
    using System.Collections.Generic;
    using Newtonsoft.Json;

    /// <summary>
    /// View model for a GetUsersBySam call
    /// </summary>
    public class ApiGetUsersResult : AdBaseObject
    {
        /// <summary>
        /// Gets the AD AccountName for the user.
        /// </summary>
        public string AccountName { get; set; }

        /// <summary>
        /// Gets the AD UserPrincipalName for the user.
        /// </summary>
        public string UserPrincipalName { get; set; }

        /// <summary>
        /// Gets the AD First Name for the user account.
        /// </summary>
        public string FirstName { get; set; }

        /// <summary>
        /// Gets the AD Last Name for the user account.
        /// </summary>
        public string LastName { get; set; }

        /// <summary>
        /// Gets the AD full name for the user account.
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// Gets the AD SID for the user account
        /// </summary>
        public string SecurityId { get; set; }

        /// <summary>
        /// Indicates whethr this account represents an AD group.
        /// </summary>
        public bool IsGroup { get; set; }

        /// <summary>
        /// Get the group scope of an AD group account.
        /// </summary>
        public string GroupScope { get; set; }

        /// <summary>
        /// Gets a value indicating whether the response result is enabled or not.
        /// </summary>
        public bool IsEnabled { get; set; }

        /// <summary>
        /// Gets a value indicating whether the response result is locked or not.
        /// </summary>
        public bool IsAccountLocked { get; set; }

        /// <summary>
        /// Get a value indicating whether the response result is group or not.
        /// </summary>
        public bool IsSecurityGroup { get; set; }

        /// <summary>
        /// Get the GroupCategory of an AD group account.
        /// </summary>
        public GroupCategory GroupCategory { get; set; }

        /// <summary>
        /// Gets the list of SIDs for this user's groups.
        /// </summary>
        public List<string> UserGroupList { get; set; }

        /// <summary>
        /// Gets The days left until the user's password expires. Returns a negative number if the user is configured to never expire.
        /// </summary>
        public int DaysUntilPasswordExpiry { get; set; }

        /// <summary>
        /// Gets a value indicating whether the user's password never expires.
        /// </summary>
        public bool PasswordNeverExpires { get; set; }

        /// <summary>
        /// Gets the email ID associated with the user's account.
        /// </summary>
        public string Email { get; set; }

        /// <summary>
        /// Gets the Street Address of the user's account.
        /// </summary>
        public string StreetAddress { get; set; }

        /// <summary>
        /// Gets the city. 
        /// </summary>
        public string City { get; set; }

        /// <summary>
        /// Gets the state of the user's account.
        /// </summary>
        public string State { get; set; }

        /// <summary>
        /// Gets the country of the user's account.
        /// </summary>
        public string Country { get; set; }

        /// <summary>
        /// Gets the work phone no. of the user's account.
        /// </summary>
        public string WorkPhone { get; set; }

        /// <summary>
        /// Gets the home phone number of the user's account.
        /// </summary>
        public string HomePhone { get; set; }

        /// <summary>
        /// Gets the mobile phone number of the user's account.
        /// </summary>
        public string MobilePhone { get; set; }

        /// <summary>
        /// Gets a sample of the object.
        /// </summary>
        public static ApiGetUsersResult Sample
        {
            get
            {
                // DaysUntilPasswordExpiry is -1 here because PasswordNeverExpires is true; a
                // negative value means the password never expires, not that it is overdue.
                var result = new ApiGetUsersResult
                {
                    AccountName = "casey.lund",
                    UserPrincipalName = "casey.lund@eng.example.com",
                    FirstName = "Casey",
                    LastName = "Lund",
                    DisplayName = "Casey Lund",
                    SecurityId = "S-1-5-21-2775241788-1984989486-1945496558-1108",
                    IsGroup = false,
                    GroupScope = null,
                    IsEnabled = true,
                    IsAccountLocked = false,
                    IsSecurityGroup = false,
                    GroupCategory = GroupCategory.Security,
                    UserGroupList = new List<string>() { "S-1-5-21-2775241788-1984989486-1945496558-513" },
                    DomainName = "eng.example.com",
                    ForestName = "example.com",
                    DaysUntilPasswordExpiry = -1,
                    PasswordNeverExpires = true,
                    Guid = new Guid("7d7aa75a-b406-4449-bf13-4061cfca3f36"),
                    Name = "Casey Lund",
                    DistinguishedName = "CN=Casey Lund,CN=Users,DC=eng,DC=example,DC=com",
                    CanonicalName = "eng.example.com/MyUsers/Casey Lund",
                    Email = "casey.lund@mail.example",
                    StreetAddress = "100 Main Street",
                    City = "Springfield",
                    State = "FL",
                    Country = "US",
                    WorkPhone = "555-010-0100",
                    HomePhone = "954-555-1212",
                    MobilePhone = "754-555-1212"
                };

                return result;
            }
        }
    }
}
