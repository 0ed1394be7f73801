using System.ComponentModel.DataAnnotations;
using Obrotro.CloudServices.ApiModels.Sanitize;
using Obrotro.CloudServices.ApiModels.Validation;

namespace Obrotro.CloudServices.Cws.Api
{
    /// <summary>
    /// The customer industry designation.
    /// </summary>
    public sealed class CustomerIndustryDesignation
    {
        /// <summary>
        /// Gets or sets the customer naics code.
        /// </summary>
        /// <value>
        /// The customer naics code.
        /// </value>
        [Sanitize]
        [IntNumber]
        public string Code { get; set; }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        [Sanitize]
        [StringLength(8192)]
        public string Description { get; set; }

        /// <summary>
        /// Gets a sample of the model
        /// </summary>
        /// <value>
        /// The sample.
        /// </value>
        internal static CustomerIndustryDesignation Sample
        {
            get
            {
                // Code is kept as a string under the IntNumber rule, so "0002" keeps its leading
                // zeros.
                return new CustomerIndustryDesignation
                {
                    Code = "0002",
                    Description = "Standard Govt of more concern"
                };
            }
        }
    }
}
