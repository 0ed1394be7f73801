using System;
using System.Collections.Generic;

namespace Obrotro.CloudServices.Identity.Api
{
    /// <summary>
    /// Data model used with Get Containers API service (ver 2.0)
    /// </summary>
    public class ApiGetContainersResult : AdBaseObject
    {
        /// <summary>
        /// Array of Parent Containers
        /// </summary>
        public IList<string> ParentContainers { get; set; }

        /// <summary>
        /// Sample Data model
        /// </summary>
        public static new ApiGetContainersResult Sample =>
            new ApiGetContainersResult
            {
                Name = "Computers",
                Guid = new Guid("B999B1DD-D028-46F4-B4CD-B836C4DA405E"),
                DistinguishedName = "CN=Computers,DC=example,DC=com",
                CanonicalName = "example.com/Computers",
                DomainName = "example.com",
                ForestName = "example.com",
                ParentContainers = new List<string>
                {
                    "b999b1dd-d028-46f4-b4cd-b836c4da405a",
                    "b999b1dd-d028-46f4-b4cd-b836c4da405b"
                }
            };
    }
}
