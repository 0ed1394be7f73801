using Obrotro.CloudServices.ApiModels.Sanitize;
using Obrotro.CloudServices.ApiModels.Validation;
using System.ComponentModel.DataAnnotations;

namespace Obrotro.CloudServices.Cws.Api.UserModels
{
    /// <summary>
    /// Credentials for authenticating to CWS. No field is marked Required, so validation passes
    /// even when every field is empty.
    /// </summary>
    public class UserIdentityModel
    {
        /// <summary>
        /// Custom identity credentials used to authenticate to CWS.
        /// </summary>
        [Sanitize]
        public CustomerIdentityModel CustomerIdentity { get; set; }

        /// <summary>
        /// User account to identify themselves depending on the IDP.
        /// </summary>
        /// <remarks>
        /// Previously the user was required to use the format of: DomainName\UserName.  This is no longer the requirement as this function should update to handle the additional of AzureAD which does not use the legacy Identity Provider Format.
        /// </remarks>
        [Sanitize]
        [Identifier]
        public string Admin { get; set; }

        /// <summary>
        /// Password for the user account used to authenticate to CWS.
        /// </summary>
        [Sanitize]
        [StringLength(8 * 1024)]
        public string Password { get; set; }

        /// <summary>
        /// Unique identifier for the user account to identify them.
        /// </summary>
        [Sanitize]
        [StringLength(8 * 1024)]
        public string Key { get; set; }

        /// <summary>
        /// The password here is an example value for documentation only.
        /// </summary>
        internal static UserIdentityModel Sample
        {
            get
            {
                return new UserIdentityModel
                {
                    Admin = "Bob.Belcher@bobsburgers.net",
                    Password = "Password@123!@$#",
                    Key = "<key>"
                };
            }
        }
    }
}
