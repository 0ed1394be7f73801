namespace Obrotro.CloudServices.Cws.Api
{
    /// <summary>
    /// The Request token model.
    /// </summary>
    public class RequestAccessModel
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
        internal static RequestAccessModel Sample
        {
            get
            {
                // Token has no validation attributes, so any string, including null, is accepted.
                return new RequestAccessModel
                {
                    Token = "cba38993-5882-45da-a632-1b9b24e8b5f8"
                };
            }
        }
    }
}
