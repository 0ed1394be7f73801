using System.Collections.Generic;

namespace Obrotro.CloudServices.Cws.Api
{
    using System.ComponentModel.DataAnnotations;
    using ApiModels.Sanitize;

    /// <summary>
    /// The model for determining compatibility status
    /// </summary>
    public class CompatibilityModel 
    {
        /// <summary>
        /// Is this compatible
        /// </summary>
        /// <value>
        /// Is this compatible
        /// </value>
        [Required]
        public bool IsCompatible { get; set; }

        /// <summary>
        /// why not
        /// </summary>
        /// <value>
        /// why not
        /// </value>
        [Sanitize]
        public ICollection<string> Reasons { get; set; }

        /// <summary>
        /// Gets a sample of the model
        /// </summary>
        /// <value>
        /// The sample.
        /// </value>
        internal static CompatibilityModel Sample
        {
            get
            {
                // An incompatible result carries its reasons. The reason text matches the one in
                // the compatible identity sample so that both documents read alike.
                return new CompatibilityModel
                {
                    IsCompatible = false,
                    Reasons = new List<string>()
                    {
                        "Only users with SIDs are supported by this offering."
                    }
                };
            }
        }
    }
}
