namespace Obrotro.CloudServices.Identity.Api
{
    using System.Collections.Generic;

    /// <summary>
    /// View model for logon user request.
    /// </summary>
    public class ApiLogonUserResult
    {
        /// <summary>
        /// Gets or sets a value indicating whether it is successful or not.
        /// </summary>
        public bool IsSuccessful { get; set; }

        /// <summary>
        /// Gets or sets the SecurityId of the user.
        /// </summary>
        public string SecurityId { get; set; }

        /// <summary>
        /// Gets or sets the list of all groups SIDs that the user belongs to.
        /// </summary>
        public List<string> UserGroupList { get; set; }

        /// <summary>
        /// Gets or sets enum LogonUserErrorReason.
        /// </summary>
        public LogonUserErrorReason ErrorDetails { get; set; }

        /// <summary>
        /// Gets a sample of the object.
        /// </summary>
        public static ApiLogonUserResult Sample
        {
            get
            {
                // On success ErrorDetails is LogonUserErrorReason.Success, so callers can test
                // either IsSuccessful or ErrorDetails.
                var result = new ApiLogonUserResult
                {
                    IsSuccessful = true,
                    SecurityId = "S-1-5-21-2775241788-1984989486-1945496558-1108",
                    UserGroupList = new List<string> { "S-1-5-21-2775241788-1984989486-1945496558-513" },
                    ErrorDetails = LogonUserErrorReason.Success
                };

                return result;
            }
        }
    }
}
