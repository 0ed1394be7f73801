/*
 * Adds domain and forest names to the core AD identity fields, plus a Sample with fixed values for
 * all six properties.
 */
using System;

namespace Obrotro.CloudServices.Identity.Api
{
    /// <summary>
    /// Base AD Object
    /// </summary>
    public class AdBaseObject: AdBaseCoreObject
    {
        /// <summary>
        /// Domain name
        /// </summary>
        public string DomainName { get; set; }
        
        /// <summary>
        /// Forest name
        /// </summary>
        public string ForestName { get; set; }

        /// <summary>
        /// This hides the base Sample rather than overriding it. Static members are not virtual, so
        /// the type named in the call decides the result: AdBaseCoreObject.Sample still returns the
        /// four-field base object.
        /// </summary>
        internal new static AdBaseObject Sample
        {
            get
            {
                AdBaseObject value = new AdBaseObject()
                {
                    Guid = new Guid("7B6746EA-D688-4C62-B500-1576808C1112"),
                    DistinguishedName =
                    "CN=Casey Fielding,CN=Users,DC=example,DC=com",
                    Name = "Casey Fielding",
                    CanonicalName = "example.com/Domain Computers/MyDc1",
                    DomainName = "example.com",
                    ForestName = "example.com"
                };
                return value;
            }
        }
    }
}
