namespace Obrotro.CloudServices.Identity.Api
{
    using System.ComponentModel.DataAnnotations;

    /// <summary>
    /// Defines the API ResetPasswordRequest object.
    /// </summary>
    public class ResetPasswordRequest
    {
        /// <summary>
        /// Gets or sets the previous password.
        /// This value will be ignored and validated from the PasswordKey as the OldPasswordKey.
        /// </summary>
        public string OldPassword { get; set; }

        /// <summary>
        /// Gets or sets the new password to set.
        /// This will overwrite the password stored under the PasswordKey.
        /// </summary>
        [Required]
        public string NewPassword { get; set; }

        /// <summary>
        /// Gets or sets the Admin to reset the password.
        /// </summary>
        public string Admin { get; set; }

        /// <summary>
        /// Gets or sets the Admin account key to reset the password.
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// Sample only; OldPassword and NewPassword hold key-like strings, not real passwords.
        /// </summary>
        internal static ResetPasswordRequest Sample
        {
            get
            {
                return new ResetPasswordRequest { OldPassword = "5C40D28C3727AA12059FAA7473B63F", NewPassword = "E7D2C594380F7C650963A538F1F421", Admin = "john.doe", Key = "440170873762D04636F10FE51849C4" };
            }
        }
    }
}
