namespace Obrotro.CloudServices.Identity.Api
{
    /// <summary>
    /// Result of a user check. ErrorDetails stays null when the check concludes, as the sample
    /// shows with an Ok response.
    /// </summary>
    public class ApiCheckUserResults
    {
        /// <summary>
        /// Response Code
        /// </summary>
        public CheckUserResponse ResponseCode { get; set; }
        /// <summary>
        /// Error Details - to be returned in case the check doesn't conclude.
        /// </summary>
        public string ErrorDetails { get; set; }

        /// <summary>
        /// Each read builds a new instance.
        /// </summary>
        internal static ApiCheckUserResults Sample => new ApiCheckUserResults
        {
            ResponseCode = CheckUserResponse.Ok,
            ErrorDetails = null
        };
    }
}
