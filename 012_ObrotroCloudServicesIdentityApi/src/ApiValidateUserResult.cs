namespace Obrotro.CloudServices.Identity.Api
{
    using System.Collections.Generic;

    /// <summary>
    /// ValidateUser response.
    /// </summary>
    public class ApiValidateUserResult
    {
        /// <summary>
        /// Gets or sets the validated identity.
        /// </summary>
        public string Identity { get; set; }

        /// <summary>
        /// Gets or sets the account name.
        /// </summary>
        public string AccountName { get; set; }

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
        /// Gets or sets the display name.
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// Gets or sets the list of all groups SIDs that the user belongs to.
        /// </summary>
        public List<string> UserGroupList { get; set; }

        /// <summary>
        /// Gets the sample.
        /// </summary>
        internal static ApiValidateUserResult Sample
        {
            get
            {
                // Identity is a bare SID and UserGroupList holds group SIDs from the same domain.
                return new ApiValidateUserResult
                {
                    FirstName = "Joe",
                    LastName = "Admin",
                    AccountName = "JoeA",
                    Email = "joe.admin@acme.com",
                    DisplayName = "Joe Admin",
                    Identity = "S-1-5-21-2952603266-2824518427-1969383326-1618",
                    UserGroupList = new List<string> { "S-1-5-21-2952603266-2824518427-1969383326-513" }
                };
            }
        }
    }
}
