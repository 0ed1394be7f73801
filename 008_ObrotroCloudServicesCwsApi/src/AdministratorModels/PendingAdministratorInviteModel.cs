using System.ComponentModel.DataAnnotations;
using Obrotro.CloudServices.ApiModels.Sanitize;
using Obrotro.CloudServices.ApiModels.Validation;

namespace Obrotro.CloudServices.Cws.Api.AdministratorModels
{
    /// <summary>
    /// Pending administrator invite (model)
    /// </summary>
    public class PendingAdministratorInviteModel
    {
        /// <summary>
        /// Backing field for Email. It holds only a lower-cased value or null, set through the
        /// property below.
        /// </summary>
        private string _email;

        /// <summary>
        /// Administrator email - normalized to lower case.
        /// </summary>
        [Required]
        [Sanitize]
        [EmailAddress]
        public string Email
        {
            get { return _email; }
            // Lower-casing with the invariant culture gives the same result for every culture. A
            // null value stays null, so Required reports it instead of the setter throwing.
            set { _email = value?.ToLowerInvariant(); }
        }

        /// <summary>
        /// Administrator First Name
        /// </summary>
        [Sanitize]
        [Name]
        public string FirstName { get; set; }

        /// <summary>
        /// Administrator Last Name
        /// </summary>
        [Sanitize]
        [Name]
        public string LastName { get; set; }
        
        #region Sample Data
        
        /// <summary>
        /// Provides an example administrator.
        /// </summary>
        internal static PendingAdministratorInviteModel Sample
        {
            get
            {
                // The email is already lower case, so the sample reads back exactly as written.
                return
                    new PendingAdministratorInviteModel
                    {
                        Email = "john.doe@email.com",
                        FirstName = "John",
                        LastName = "Doe"
                    };
            }
        }

        #endregion
    }
}
