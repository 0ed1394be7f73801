using System;

namespace Obrotro.CloudServices.Identity.Api
{
	/// <summary>
    /// Data model used with Create Container API service (ver 2.0)
    /// </summary>
	public class ApiCreateContainerResult: AdBaseObject
    {
        /// <summary>
        /// Server name on which Container was created.
        /// </summary>
        public string Server { get; set; }

        /// <summary>
        /// Sample Data model
        /// </summary>
        public static new ApiCreateContainerResult Sample =>
            new ApiCreateContainerResult
            {
                Name = "ENG-EXC-DC1",
                Guid = new Guid("17EB7B3B-388E-42A3-B4F3-75CD50E11002"),
                DistinguishedName = "CN=ENG-EXC-DC1,OU=Domain Controllers,DC=eng,DC=example,DC=com",
                CanonicalName = "eng.example.com/Domain Controllers/ENG-EXC-DC1",
                DomainName = "eng.example.com",
                ForestName = "example.com",
                Server = "excom-dc1.example.com"
            };
    }
}
