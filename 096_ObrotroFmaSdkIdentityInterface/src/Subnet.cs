/*
 * Holds a subnet's name and GUID with a ToString for logging; as a MarshalByRefObject it is used
 * by reference across application domain boundaries.
 */
using System;
using System.Linq;
using System.Text;

namespace Obrotro.Fma.Sdk.Identity.Interface
{
    public class Subnet : MarshalByRefObject
    {
        #region properties
        /// <summary>
        /// Name of the Subnet.
        /// </summary>
        public string                Name { set; get; }

        /// <summary>
        /// Guid of the Subnet.
        /// </summary>
        public Guid                  Guid { set; get; }
        #endregion

        #region ToString
        public override string ToString()
        {
            var propertyValues = new StringBuilder();
            // A null Name prints as empty, giving Subnet[Name=,Guid=...]; TrimEnd drops only the
            // final comma because the Guid text always comes before it.
            propertyValues.Append("Name=" + Name + ",Guid=" + Guid.ToString() + ",");
            return ("Subnet[" + propertyValues.ToString().TrimEnd(',') + "]");
        }
        #endregion
    }
}
