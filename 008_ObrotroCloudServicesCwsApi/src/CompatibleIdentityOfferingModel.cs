namespace Obrotro.CloudServices.Cws.Api
{
    using System.ComponentModel.DataAnnotations;
    using System.Collections.Generic;
    using ApiModels.Sanitize;

    /// <summary>
    /// A representation of set of compatible identities for use by Universal Claims
    /// </summary>
    public class CompatibleIdentityOfferingModel
    {
        /// <summary>
        /// Gets or sets the compatible identities.
        /// </summary>
        /// <value>
        /// The compatible identities
        /// </value>
        [Sanitize]
        public IEnumerable<CompatibleIdentityModel> CompatibleIdentities { get; set; }

        /// <summary>
        /// An offering identifier.
        /// </summary>
        /// <value>
        /// The offering id
        /// </value>
        [Required]
        [Sanitize]
        [StringLength(8192)]
        public string OfferingId { get; set; }

        /// <summary>
        /// Gets a sample of the model
        /// </summary>
        /// <value>
        /// The sample.
        /// </value>
        internal static CompatibleIdentityOfferingModel Sample
        {
            get
            {
                // OfferingId is Required, but CompatibleIdentities may be left null. Each listed
                // identity is validated against its own pattern and length rules.
                return new CompatibleIdentityOfferingModel
                {
                    CompatibleIdentities = new List<CompatibleIdentityModel>
                    {
                        new CompatibleIdentityModel
                        {
                            // Uses the same wildcard form as the compatible identity sample, so it
                            // matches the pattern's asterisk branch.
                            CompatibleIdentity = "SID:/*",
                            Reason = "Only users with SIDs are supported by this offering."
                        }
                    },
                    OfferingId = "1Applications"
                };
            }
        }
    }
}
