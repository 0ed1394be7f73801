namespace Obrotro.CloudServices.Identity.Api
{
    using Newtonsoft.Json;

    /// <summary>
    /// Model for exchanging a Twitter access Token for a CWS access Token.
    /// </summary>
    public class ApiTokenExchangeResult
    {
        /// <summary>
        /// Gets or sets the user Principal Name, DNS account or service Principal Name of the user.
        /// </summary>
        public string Principal
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the CWS Access Token.
        /// </summary>
        public string Token
        {
            // The token is a string placeholder in the sample; ExpiresIn counts seconds, so 3600
            // is one hour.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the lifetime of the access token in seconds.
        /// </summary>
        public int ExpiresIn
        {
            get;
            set;
        }

        /// <summary>
        /// Gets a sample of the object.
        /// </summary>
        internal static ApiTokenExchangeResult Sample
        {
            get
            {
                var result = new ApiTokenExchangeResult
                {
                    Principal = "user@domain.com",
                    Token = "<cws_token>",
                    ExpiresIn = 3600
                };

                return result;
            }
        }
    }
}
