namespace Obrotro.CloudServices.Identity.Api
{
    /// <summary>
    /// View model for a Unlock Account request.
    /// </summary>
    public sealed class ApiUnlockAccountResult
    {
        /// <summary>
        /// Gets or sets a value indicating whether the account was sucessfully unlocked or not.
        /// </summary>
        public bool IsSuccessful
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the corresponding error encounterd when unlocking the account, if any.
        /// </summary>
        public string ErrorDetails
        {
            get;
            set;
        }

        /// <summary>
        /// Gets a sample of the object.
        /// </summary>
        internal static ApiUnlockAccountResult Sample
        {
            get
            {
                // On success ErrorDetails is null; it carries text only when IsSuccessful is
                // false.
                var result = new ApiUnlockAccountResult
                {
                    IsSuccessful = true,
                    ErrorDetails = null
                };

                return result;
            }
        }
    }
}
