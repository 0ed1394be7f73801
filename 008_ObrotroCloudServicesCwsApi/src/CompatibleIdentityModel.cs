namespace Obrotro.CloudServices.Cws.Api
{
    using System.ComponentModel.DataAnnotations;
    using ApiModels.Sanitize;

    /// <summary>
    /// Identity model for the consumer of Universal Claims
    /// </summary>
    public class CompatibleIdentityModel
    {
        /// <summary>
        /// An identity, such as "SID:/*", that this offering is compatible with.
        /// </summary>
        /// <value>
        /// The identity
        /// </value>
        [Required]
        [RegularExpression(@"^\w+\:\/(\w+\/.*|\*)$")]
        [Sanitize]
        [StringLength(8192)]
        public string CompatibleIdentity { get; set; }

        /// <summary>
        /// The user facing reason for why the CompatibleIdentity is sensical, such as "Only users with SIDs are supported by this offering."
        /// </summary>
        /// <value>
        /// The reason
        /// </value>
        [Sanitize]
        [StringLength(8192)]
        public string Reason { get; set; }

        /// <summary>
        /// Gets a sample of the model
        /// </summary>
        /// <value>
        /// The sample.
        /// </value>
        internal static CompatibleIdentityModel Sample
        {
            get
            {
                return new CompatibleIdentityModel
                {
                    CompatibleIdentity = "SID:/*",
                    Reason = "Only users with SIDs are supported by this offering."
                };
            }
        }
    }
}
