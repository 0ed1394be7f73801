namespace Obrotro.CloudServices.Identity.Api
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Common object attributes for a entity.
    /// </summary>
    public class EntityBase
    {
        /// <summary>
        /// Gets or sets the Userinformation object type.
        /// </summary>
        public EntityType ObjectType { get; set; }

        /// <summary>
        /// Gets or sets the SID that identifies the object. 
        /// </summary>
        public string SecurityId { get; set; }

        /// <summary>
        /// Gets or sets the GUID assigned to the object. 
        /// </summary>
        public Guid Guid { get; set; }

        /// <summary>
        /// Gets or sets the common name of the object.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the canonical DNS path name of the object.
        /// </summary>
        public string CanonicalName { get; set; }

        /// <summary>
        /// Gets or sets the domain name portion of the canonical path.
        /// </summary>
        public string DomainName { get; set; }

        /// <summary>
        /// Gets or sets the forest name portion of the canonical path.
        /// </summary>
        public string ForestName { get; set; }

        /// <summary>
        /// Gets or sets the dynamic properties associated with the object in addition to the defined properties of the object.
        /// </summary>
        public Dictionary<string, object> PropertiesEx { get; set; }

        /// <summary>
        /// Sample.
        /// </summary>
        internal static EntityBase Sample
        {
            get
            {
                // PropertiesEx holds attributes beyond the fixed fields, keyed by property name
                // with values of any type; its key case is not uniform across samples.
                var result = new EntityBase
                {
                    ObjectType = EntityType.User,
                    SecurityId = "S-1-5-21-2775241788-1984989486-1945496558-1108",
                    Guid = new Guid("7b6746ea-d688-4c62-b500-1576808c1112"),
                    Name = "Casey Lund",
                    CanonicalName = "example.com/Domain Computers/MyDc1",
                    DomainName = "example.com",
                    ForestName = "example.com",
                    PropertiesEx = new Dictionary<string, object>() { { "AccountName", "CaseyLu" }, { "DistinguishedName", "CN=Casey Lund,CN=Users,DC=example,DC=com" } }
                };

                return result;
            }
        }
    }
}
