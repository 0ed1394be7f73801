using System;

namespace Obrotro.CloudServices.Identity.Api
{
    /// <summary>
    /// Data model used with Get Server Details API service (ver 2.0)
    /// </summary>
    public class ApiGetServerDetailResult : AdBaseObject
    {
        /// <summary>
        /// Sample Data model
        /// </summary>
        public static new ApiGetServerDetailResult Sample =>
            new ApiGetServerDetailResult
            {
                Name = "ex-dc1.example.com",
                Guid = new Guid("b999b1dd-d028-46f4-b4cd-b836c4da405e"),
                DistinguishedName = "CN=Computers,DC=example,DC=com",
                CanonicalName = "ex-dc1",
                DomainName = "example.com",
                ForestName = "example.com"
            };
    }
}
