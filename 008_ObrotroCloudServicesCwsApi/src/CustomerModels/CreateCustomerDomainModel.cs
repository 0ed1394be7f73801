/*
 * Describes a request to create a custom domain: a subdomain plus an optional DNS record type and
 * target value, each carrying Sanitize and length or enum attributes.
 */
namespace Obrotro.CloudServices.Cws.Api.CustomerModels
{
    using Obrotro.CloudServices.ApiModels.Sanitize;
    using Obrotro.CloudServices.ApiModels.Validation;

    using System.ComponentModel.DataAnnotations;

    public class CreateCustomerDomainModel
    {
        /// <summary>
        /// Required already rejects null and empty strings, and MinLength(1) with MaxLength(8192)
        /// bounds the length to 1 through 8192 characters.
        /// </summary>
        [Required]
        [MinLength(1)]
        [MaxLength(8192)]
        [Sanitize]
        public string Subdomain { get; set; }

        [CustomEnum(typeof(DnsRecordType))]
        [Sanitize]
        public string DnsRecordType { get; set; }

        [MaxLength(8192)]
        [Sanitize]
        public string DnsRecordTargetValue { get; set; }

        internal static CreateCustomerDomainModel Sample
        {
            get
            {
                return new CreateCustomerDomainModel()
                {
                    Subdomain = "AcmeCustomDomain",
                    DnsRecordType = "A",
                    DnsRecordTargetValue = "203.0.113.12"
                };
            }
        }
    }
}
