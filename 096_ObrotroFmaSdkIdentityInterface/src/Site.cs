using System;
using System.Linq;
using System.Text;

namespace Obrotro.Fma.Sdk.Identity.Interface
{
    /// <summary>
    /// Site data returned by the identity lookups. PossibleLookupFailure marks a result that may be
    /// incomplete because the backend threw, so an empty Subnets array is not proof that the site
    /// has none.
    /// </summary>
    public class Site : MarshalByRefObject
    {
        #region properties
        /// <summary>
        /// Name of the site.
        /// </summary>
        public string                Name { set; get; }

        /// <summary>
        /// Guid of the site.
        /// </summary>
        public Guid                  Guid { set; get; }

        /// <summary>
        /// Collection subnets.
        /// </summary>
        public Subnet[]              Subnets { set; get; }

        /// <summary>
        /// whether lookup failed(backend exception) or not.
        /// </summary>
        public bool PossibleLookupFailure { set; get; }

        /// <summary>
        /// Gets or sets what properties are requested by the caller.
        /// </summary>
        public SiteProperties PropertiesFetched { set; get; }
        #endregion

        #region ToString
        /// <summary>
        /// Only Name is printed, whatever PropertiesFetched holds.
        /// </summary>
        public override string ToString()
        {
            var propertyValues = new StringBuilder();
            propertyValues.Append("Name=" + Name + ",");
            // TrimEnd drops the trailing separator, so Name "HQ" gives "Site[Name=HQ]" and a null
            // Name gives "Site[Name=]".
            return ("Site[" + propertyValues.ToString().TrimEnd(',') + "]");
        }
        #endregion
    }
}
