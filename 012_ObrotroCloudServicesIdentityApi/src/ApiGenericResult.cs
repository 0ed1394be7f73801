namespace Obrotro.CloudServices.Identity.Api
{
    /// <summary>
    /// Generic Result Type Model
    /// </summary>
    public class ApiGenericResult
    {
        /// <summary>
        /// Generic Result Type Model Constructor
        /// </summary>
        public ApiGenericResult()
        {
            // A new result counts as successful with empty error text until a caller marks it
            // failed.
            IsSuccessful = true;
            ErrorDetails = "";
        }

        /// <summary>
        /// True means successfully processed, False otherwise
        /// </summary>
        public bool IsSuccessful { get; set; }

        /// <summary>
        /// ErrorMessage when IsSuccessful is false.
        /// </summary>
        public string ErrorDetails { get; set; }

        /// <summary>
        /// This sample sets ErrorDetails to null, which differs from the empty string the
        /// constructor gives.
        /// </summary>
        internal static ApiGenericResult Sample
        {
            get
            {
                return new ApiGenericResult
                {
                    IsSuccessful = true,
                    ErrorDetails = null
                };
            }
        }
    }
}
