/*
 * Describes a request to create a computer object in a directory. It carries the account names,
 * DNS host name and service principal names, plus the admin account and password keys used for the
 * creation. Data-annotation validation rejects the request when a required member is null or
 * empty. The constructor presets Container, and a static sample builds a filled-in instance.
 */
namespace Obrotro.CloudServices.Identity.Api
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;

    /// <summary>
    /// Request/Response classes for Domain related Apis
    /// </summary>
    public class ApiCreateDomainComputerRequest
    {
        /// <summary>
        /// Container starts as QueryOptionDefaults.Container, an empty string, so a client that
        /// omits it sends empty rather than null.
        /// </summary>
        public ApiCreateDomainComputerRequest()
        {
            Container = QueryOptionDefaults.Container;
        }

        public string Container { get; set; }

        [Required]
        public string Name { get; set; }

        public string AccountName { get; set; }

        public string DisplayName { get; set; }

        public string DnsHostName { get; set; }

        public IEnumerable<string> ServicePrincipalNames { get; set; }

        [Required]
        public string PasswordKey { get; set; }

        [Required]
        public string Provider { get; set; }

        [Required]
        public string Admin { get; set; }

        [Required]
        public string AdminPasswordKey { get; set; }

        public string UserCertificate { get; set; }

        internal static ApiCreateDomainComputerRequest Sample
        {
            get
            {
                // Each read builds a fresh instance, so callers may change it without affecting
                // later reads.
                return new ApiCreateDomainComputerRequest { Container = "CN=Computers,DC=example,DC=com", Name = "TestComputer1", DisplayName = "TestComputer1$", DnsHostName = "TestComputer1.example.com", ServicePrincipalNames = new List<string> { "TERMSRV/TestComputer1", "TERMSRV/TestComputer1.example.com" }, AccountName = "TestComputer1$", PasswordKey = "E74167E5A9472E59B2ABD8E8B6DE99", Provider = "AD", Admin = "Administrator", AdminPasswordKey = "5CF98E66C70E43A4D07808EB72AD7D", UserCertificate = "4C52794E21D" };
            }
        }
    }
}
