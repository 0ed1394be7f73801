namespace Obrotro.CloudServices.Identity.Api
{
    using System.Collections.Generic;

    /// <summary>
    /// SearchUsers response.
    /// </summary>
    public class ApiSearchUsersResult
    {
        /// <summary>
        /// Gets or sets the result.
        /// </summary>
        public List<SearchUserResult> Results { get; set; } = new List<SearchUserResult>();

        /// <summary>
        /// Gets a sample of the object.
        /// </summary>
        internal static ApiSearchUsersResult Sample
        {
            get
            {
                // Results defaults to an empty list, so a response with no matches serializes as
                // an empty array rather than null.
                var result = new ApiSearchUsersResult
                {
                    Results = new List<SearchUserResult>
                    {
                        new SearchUserResult
                        {
                            // The Identity here is a bare SID, while the nested SearchUserResult
                            // sample uses a longer path ending in a SID, so callers must not
                            // assume one format.
                            Identity = "S-1-5-21-851536754-1507850476-1119437355-4106",
                            DisplayName = "Casey Lund",
                            Email = "casey.lund@example.com",
                            AccountName = "casey.lund",
                            IsGroup = false,
                            UserGroupList = new List<string>()
                        }
                    }
                };

                return result;
            }
        }
    }

    /// <summary>
    /// SearchUser result.
    /// </summary>
    public class SearchUserResult
    {
        /// <summary>
        /// Gets or sets the identity.
        /// </summary>
        public string Identity { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// Gets or sets the first name.
        /// </summary>
        public string FirstName { get; set; }

        /// <summary>
        /// Gets or sets the last name.
        /// </summary>
        public string LastName { get; set; }

        /// <summary>
        /// Gets or sets the email.
        /// </summary>
        public string Email { get; set; }

        /// <summary>
        /// Gets or sets the account name.
        /// </summary>
        public string AccountName { get; set; }

        /// <summary>
        /// Gets or sets the domain name.
        /// </summary>
        public string DomainName { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether it is group or not.
        /// </summary>
        public bool IsGroup { get; set; }

        /// <summary>
        /// Gets or sets the list of all groups SIDs that the user belongs to.
        /// </summary>
        public List<string> UserGroupList { get; set; }

        /// <summary>
        /// Gets the sample.
        /// </summary>
        internal static SearchUserResult Sample
        {
            get
            {
                // Identity is a slash-separated path ending in the SID; UserGroupList holds group
                // SIDs from the same domain.
                return new SearchUserResult
                {
                    FirstName = "Joe",
                    LastName = "Admin",
                    AccountName = "JoeA",
                    Email = "joe.admin@acme.com",
                    DisplayName = "Joe Admin",
                    DomainName = "acme.com",
                    Identity = "Acme/AD/acme.com/S-1-5-21-2952603266-2824518427-1969383326-1618",
                    IsGroup = false,
                    UserGroupList = new List<string> { "S-1-5-21-2952603266-2824518427-1969383326-513" }
                };
            }
        }
    }
}
