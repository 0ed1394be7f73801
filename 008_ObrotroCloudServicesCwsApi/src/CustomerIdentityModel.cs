namespace Obrotro.CloudServices.Cws.Api
{
    using System.ComponentModel.DataAnnotations;
    using ApiModels.Sanitize;
    using ApiModels.Validation;

    /// <summary>
    /// Model for display for customer identity model.
    /// </summary>
    public class CustomerIdentityModel
    {
        /// <summary>
        /// Gets or sets public and unique identifier for a customer.
        /// </summary>
        /// <value>
        /// A unique and public identifier for a customer id
        /// </value>
        [Required]
        [Sanitize]
        [CustomerId(false)]
        public string CustomerId { get; set; }

        /// <summary>
        /// Gets or sets the Vnet of the customer.
        /// </summary>
        /// <value>
        /// The Vnet.
        /// </value>
        [Sanitize]
        [StringLength(8192)]
        public string Vnet { get; set; }

        /// <summary>
        /// Gets or sets Identity Provider to be used for logging user on the CWS site/
        /// </summary>
        /// <value>
        /// The identity provider.
        /// </value>
        [Required]
        public CwsIdentityProvider IdentityProvider { get; set; }

        /// <summary>
        /// Gets or sets impersonation storefront forest string
        /// </summary>
        /// <value>
        /// Forest Being impersonated
        /// </value>
        [Required]
        [Sanitize]
        [Identifier]
        public string Forest { get; set; }

        /// <summary>
        /// Gets or sets impersonation storefront domain string
        /// </summary>
        /// <value>
        /// Domain being impersonated
        /// </value>
        [Required]
        [Sanitize]
        [Identifier]
        public string Domain { get; set; }

        /// <summary>
        /// Gets a sample of the model
        /// </summary>
        /// <value>
        /// The sample.
        /// </value>
        internal static CustomerIdentityModel Sample
        {
            get
            {
                // CustomerId, IdentityProvider, Forest and Domain are Required; Vnet is optional.
                // Domain and Forest also have to pass the Identifier rule.
                return new CustomerIdentityModel
                {
                    CustomerId = "BobsBurgers",
                    Vnet = "Seymours_Bay",
                    IdentityProvider = CwsIdentityProvider.AD,
                    Domain = "domain.BobsBurgers.com",
                    Forest = "BobsBurgers.com"
                };
            }
        }
    }
}
