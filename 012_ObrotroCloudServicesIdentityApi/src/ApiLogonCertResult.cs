namespace Obrotro.CloudServices.Identity.Api
{
    using System.Collections.Generic;

    /// <summary>
    /// View model for logon with cert request.
    /// </summary>
    public class ApiLogonCertResult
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
        /// Gets or sets the ObjectId of the user.
        /// </summary>
        public string ObjectId { get; set; }

        /// <summary>
        /// Gets or sets the list of all groups SIDs that the user belongs to.
        /// </summary>
        public List<string> UserGroupSidList { get; set; }

        /// <summary>
        /// Gets or sets the list of all groups OIDs that the user belongs to.
        /// </summary>
        public List<string> UserGroupOidList { get; set; }

        /// <summary>
        /// Gets or sets enum LogonUserErrorReason.
        /// </summary>
        public LogonUserErrorReason ErrorDetails { get; set; }

        /// <summary>
        /// Gets a sample of the object.
        /// </summary>
        public static ApiLogonCertResult Sample
        {
            get
            {
                // A successful result carries both identity forms: SIDs in SecurityId and
                // UserGroupSidList, object ids in ObjectId and UserGroupOidList.
                var result = new ApiLogonCertResult
                {
                    IsSuccessful = true,                    
                    SecurityId = "S-1-5-21-2775241788-1984989486-1945496558-1108",
                    ObjectId = "6b42121e-d870-459d-9d85-0386f853e745",
                    UserGroupOidList = new List<string> { "6b42121e-d870-459d-9d85-0386f853e745", "6b42121e-d870-459d-9d85-0386f853e746" },
                    UserGroupSidList = new List<string> { "S-1-5-21-2775241788-1984989486-1945496558-513, S-1-5-21-2775241788-19844583486-1945496558-513" },                    
                    ErrorDetails = LogonUserErrorReason.Success
                };

                return result;
            }
        }
    }
}
