using System;
using System.Collections.Generic;

namespace Obrotro.CloudServices.Identity.Api
{
    /// <summary>
	/// Has details about a subscription domain.
	/// </summary>
	public class ApiGetDomainsResult : AdBaseObject
	{
		/// <summary>
		/// Security Id for the selected subscription for given domain
		/// </summary>
		public string SecurityId { get; set; }

        /// <summary>
        /// Fully qualified domain name for the given domain
        /// </summary>
        [Obsolete("To be depricated, use DomainName property")]
        public string Fqdn { get; set; }

        /// <summary>
        /// Neetbios name for the given domain
        /// </summary>
        public string NetBiosName { get; set; }

        /// <summary>
        /// Domain mode: Windows2008Domain, Windows2008R2Domain etc.
        /// </summary>
        /// ADDomainMode enum value or string as the value.
        public string DomainMode { get; set; }

        /// <summary>
        /// Alternate UPN suffixes associated with this domain
        /// </summary>
        public string[] UpnSuffixes { get; set; }
	
        /// <summary>
        /// Forest Name
        /// </summary>
        [Obsolete("To be depricated, use ForestName property")]
        public string Forest { get; set; }

        /// <summary>
        /// Parent Domain Name
        /// </summary>
        public string Parent { get; set; }
	
        /// <summary>
        /// Child Domain count
        /// </summary>
        public string[] Children { get; set; }

        /// <summary>
        /// Additional properties for future.
        /// </summary>
        public Dictionary<string, object> PropertiesEx { get; set; }

        /// <summary>
        /// Resource location Identifier
        /// </summary>
        public string PrimaryResourceLocationId { get; set; }

        /// <summary>
        /// Sample Data model
        /// </summary>
        public static new ApiGetDomainsResult Sample =>
            new ApiGetDomainsResult
            {
                SecurityId = "S-1-5-21-851536754-1507850476-1119437355",
                Fqdn = "example.com",
                NetBiosName = "EXAMPLE",
                DomainMode = "Windows2012R2Domain",
                Guid = new Guid("195B694A-FBE7-4C43-8149-87F6847265A2"),
                DistinguishedName = "DC=example,DC=com",
                Parent = "",
                Forest = "example.com",
                Children = new [] { "eng.example.com" },
                CanonicalName = null,
                ForestName = "example.com",
                DomainName = "example.com",
                UpnSuffixes = new [] { "example.net" },
                PropertiesEx = new Dictionary<string, object>() { ["IsDefault"] = true },
                PrimaryResourceLocationId = "da32db17-555c-4925-a1ca-5b86825bd8bd"
            };
    }
}
