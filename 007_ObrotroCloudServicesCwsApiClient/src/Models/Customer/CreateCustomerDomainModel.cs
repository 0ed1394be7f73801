/*
 * Request shape for a customer subdomain with its DNS record type and target value as strings. The
 * Ops variant adds the customer.
 */
namespace Obrotro.CloudServices.Cws.ApiClient.Models.Customer
{
    public class CreateCustomerDomainModel
    {
        public string Subdomain { get; set; }

        public string DnsRecordType { get; set; }

        public string DnsRecordTargetValue { get; set; }
    }

    public sealed class CreateCustomerDomainModelOps : CreateCustomerDomainModel
    {
        public string Customer { get; set; }

        /// <summary>
        /// This property hides the base one with new rather than overriding it, so setting
        /// Subdomain through a CreateCustomerDomainModel reference leaves this property untouched.
        /// </summary>
        public new string Subdomain { get; set; }
    }

}
