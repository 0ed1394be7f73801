using System;

namespace Obrotro.CloudServices.Identity.Api
{
    /// <summary>
    /// Active Directory Core Object
    /// </summary>
    public class AdBaseCoreObject
    {
        /// <summary>
        /// Active Directory Guid
        /// </summary>
        public Guid Guid { get; set; }
        /// <summary>
        /// Domain Distingushed Name
        /// </summary>
        public string DistinguishedName { get; set; }

        /// <summary>
        /// Object Name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Canonical Name of the Object
        /// </summary>
        public string CanonicalName { get; set; }

        /// <summary>
        /// Sample instance used only to illustrate the shape of this model in API documentation.
        /// Each access builds a new object, so callers may change it freely.
        /// </summary>
        internal static AdBaseCoreObject Sample
        {
            get
            {
                // The canonical name here points at a computer while the distinguished name points
                // at a user, so the two fields are not expected to agree in this sample.
                AdBaseCoreObject value = new AdBaseCoreObject()
                {
                    Guid = new Guid("7B6746EA-D688-4C62-B500-1576808C1112"),
                    DistinguishedName =
                    "CN=Casey Fielding,CN=Users,DC=example,DC=com",
                    Name = "Casey Fielding",
                    CanonicalName = "example.com/Domain Computers/MyDc1"
                };
                return value;
            }
        }
    }
}
