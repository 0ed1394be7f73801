/*
 * Extends the custom-domain request with a required customer name, and redeclares Subdomain and
 * Sample with its own values.
 */
namespace Obrotro.CloudServices.Cws.Api.CustomerModels
{
    using Obrotro.CloudServices.ApiModels.Sanitize;

    using System.ComponentModel.DataAnnotations;

    public sealed class CreateCustomerDomainModelOps : CreateCustomerDomainModel
    {
        [Required]
        [MinLength(1)]
        [Sanitize]
        public string Customer { get; set; }

        /// <summary>
        /// Hides the base Subdomain with separate storage, so code holding the object as a
        /// CreateCustomerDomainModel reads and writes the base property instead of this one.
        /// </summary>
        [Required]
        [MinLength(1)]
        [MaxLength(8192)]
        [Sanitize]
        public new string Subdomain { get; set; }

        internal static new CreateCustomerDomainModelOps Sample
        {
            get
            {
                return new CreateCustomerDomainModelOps()
                {
                    Customer = "BobsBurgers",
                    Subdomain = "Acme",
                    DnsRecordType = "A",
                    DnsRecordTargetValue = "203.0.113.12"
                };
            }
        }
    }
}
