namespace Obrotro.CloudServices.Cws.Api
{
    /// <summary>
    /// The Request token model.
    /// </summary>
    public class RequestAccessTokenCreateModel
    {
        /// <summary>
        /// Gets or sets the token.
        /// </summary>
        /// <value>
        /// The token.
        /// </value>
        public string Token { get; set; }

        /// <summary>
        /// Gets a sample of the model
        /// </summary>
        /// <value>
        /// The sample.
        /// </value>
        internal static RequestAccessTokenCreateModel Sample
        {
            get
            {
                // Token has no validation or sanitizing attributes.
                return new RequestAccessTokenCreateModel
                {
                    Token = "cba38993-5882-45da-a632-1b9b24e8b5f8"
                };
            }
        }
    }
}
