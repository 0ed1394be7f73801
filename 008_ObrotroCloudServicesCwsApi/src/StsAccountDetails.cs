namespace Obrotro.CloudServices.Cws.Api
{
    using System.ComponentModel.DataAnnotations;

    /// <summary>
    /// The STS account details model.
    /// </summary>
    public sealed class StsAccountDetails
    {
        /// <summary>
        /// Gets or sets the user's email address.
        /// </summary>
        /// <value>
        /// The user's email address.
        /// </value>
        public string EmailAddress { get; set; }

        /// <summary>
        /// Gets or sets the user's organization identifier.
        /// </summary>
        /// <value>
        /// The user's organization identifier.
        /// </value>
        public string OrgId { get; set; }

        /// <summary>
        /// Gets or sets the user's person identifier.
        /// </summary>
        /// <value>
        /// The user's person identifier.
        /// </value>
        public string PersonId { get; set; }

        /// <summary>
        /// Gets a sample of the model
        /// </summary>
        /// <value>
        /// The sample.
        /// </value>
        internal static StsAccountDetails Sample
        {
            get
            {
                // None of these properties has validation attributes; all three are plain strings.
                return new StsAccountDetails
                {
                    EmailAddress = "Bob.Belcher@mail.example",
                    OrgId = "50977072",
                    PersonId = "13492276"
                };
            }
        }
    }
}
