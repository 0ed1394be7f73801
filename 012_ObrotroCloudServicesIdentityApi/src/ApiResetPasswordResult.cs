namespace Obrotro.CloudServices.Identity.Api
{
    /// <summary>
    /// View model for a Reset Password request.
    /// </summary>
    public class ApiResetPasswordResult
    {
        /// <summary>
        /// Gets or sets a value indicating whether the password was successfully reset or not.
        /// </summary>
        public bool IsSuccessful
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the corresponding error encounterd when resetting the password, if any.
        /// </summary>
        public string ErrorDetails
        {
            get;
            set;
        }

        /// <summary>
        /// Gets a sample of the object.
        /// </summary>
        internal static ApiResetPasswordResult Sample
        {
            get
            {
                // On success ErrorDetails is null, unlike ping results which use an empty string,
                // so callers should handle both.
                var result = new ApiResetPasswordResult
                {
                    IsSuccessful = true,
                    ErrorDetails = null
                };

                return result;
            }
        }
    }
}
