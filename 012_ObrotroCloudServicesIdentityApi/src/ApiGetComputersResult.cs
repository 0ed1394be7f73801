using System;
using System.Collections.Generic;

namespace Obrotro.CloudServices.Identity.Api
{
    /// <summary>
    /// Data model used with Get Computers API service (ver 2.0)
    /// </summary>
    public class ApiGetComputersResult : AdBaseObject
    {
        /// <summary>
        /// Sam Account Name
        /// </summary>
        public string AccountName { get; set; }

        /// <summary>
        /// Security Identifier
        /// </summary>
        public string SecurityId { get; set; }

        /// <summary>
        /// DNS hostname
        /// </summary>
        public string DnsHostName { get; set; }

        /// <summary>
        /// Service primary names.
        /// </summary>
        public IEnumerable<string> ServicePrincipalNames { get; set; }

        /// <summary>
        /// Enables/Disables computer account in Active Directory
        /// </summary>
        public bool IsEnabled { get; set; }

        /// <summary>
        /// Computer account is Locked/UnLocked
        /// </summary>
        public bool IsAccountLocked { get; set; }

        /// <summary>
        /// list of Computer groups
        /// </summary>
        public List<string> ComputerGroupList { get; set; }

        /// <summary>
        /// User Certificates
        /// </summary>
        public string UserCertificate { get; set; }

        /// <summary>
        /// Sample Data model
        /// </summary>
        public static new ApiGetComputersResult Sample =>
            new ApiGetComputersResult
            {
                AccountName = "ENG-EXC-DC1$",
                Name = "ENG-EXC-DC1",
                SecurityId = "S-1-5-21-2775241788-1984989486-1945496558-1002",
                DnsHostName = "ENG-EXC-DC1.eng.example.com",
                ServicePrincipalNames = new List<string>
                {
                    "Dfsr-12F9A27C-BF97-4787-9364-D31B6C55EB04/ENG-EXC-DC1.eng.example.com",
                    "ldap/ENG-EXC-DC1.eng.example.com/DomainDnsZones.eng.example.com",
                    "ldap/ENG-EXC-DC1.eng.example.com/ForestDnsZones.example.com",
                    "TERMSRV/ENG-EXC-DC1",
                    "TERMSRV/ENG-EXC-DC1.eng.example.com",
                    "DNS/ENG-EXC-DC1.eng.example.com",
                    "GC/ENG-EXC-DC1.eng.example.com/example.com",
                    "RestrictedKrbHost/ENG-EXC-DC1.eng.example.com",
                    "RestrictedKrbHost/ENG-EXC-DC1",
                    "RPC/0b3b5fa1-af3e-4ced-b60e-037910e107e5._msdcs.example.com",
                    "HOST/ENG-EXC-DC1/ENG-EXAMPLE",
                    "HOST/ENG-EXC-DC1.eng.example.com/ENG-EXAMPLE",
                    "HOST/ENG-EXC-DC1",
                    "HOST/ENG-EXC-DC1.eng.example.com",
                    "HOST/ENG-EXC-DC1.eng.example.com/eng.example.com",
                    "E3514235-4B06-11D1-AB04-00C04FC2DCD2/0b3b5fa1-af3e-4ced-b60e-037910e107e5/eng.example.com",
                    "ldap/ENG-EXC-DC1/ENG-EXAMPLE",
                    "ldap/0b3b5fa1-af3e-4ced-b60e-037910e107e5._msdcs.example.com",
                    "ldap/ENG-EXC-DC1.eng.example.com/ENG-EXAMPLE",
                    "ldap/ENG-EXC-DC1",
                    "ldap/ENG-EXC-DC1.eng.example.com",
                    "ldap/ENG-EXC-DC1.eng.example.com/eng.example.com"
                },
                Guid = new Guid("17EB7B3B-388E-42A3-B4F3-75CD50E11002"),
                DistinguishedName = "CN=ENG-EXC-DC1,OU=Domain Controllers,DC=eng,DC=example,DC=com",
                CanonicalName = "eng.example.com/Domain Controllers/ENG-EXC-DC1",
                DomainName = "eng.example.com",
                ForestName = "example.com",
                IsEnabled = true,
                IsAccountLocked = false,
                ComputerGroupList = new List<string> { "S-1-5-21-2775241788-1984989486-1945496558-513" },
                UserCertificate = "4C52794E21D"
            };
    }
}
