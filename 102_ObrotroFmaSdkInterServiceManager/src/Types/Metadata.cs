using System;
using System.Runtime.Serialization;
using Obrotro.Fma.Sdk.InterServiceManager;
using Obrotro.Fma.Sdk.Utilities;

namespace Obrotro.Fma.Sdk.InterServiceManager.Types
{
    /// <summary>
    /// Equality and hashing use Property only, so two entries with the same Property but different
    /// Value count as equal. A set or dictionary keeps only one of them.
    /// </summary>
    [Serializable]
    [DataContract( Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.XDInterServiceTypes" )]
    public class Metadata
    {
        /// <value>
        /// Refers to the Property name and can be NULL. Max string length of 255
        /// </value>
        [DataMember]
        public String Property { get; set; }

        /// <value>
        /// Refers to the Property value and can be NULL. Max string length of 255, not validated or enforced
        /// </value>
        [DataMember]
        public String Value { get; set; }

        /// <summary>
        /// For example, Property "Mode" and Value "Console" give "Mode = Console". A null part
        /// prints as empty.
        /// </summary>
        public override string ToString()
        {
            return Property + " = " + Value;
        }

        public override bool Equals(object obj)
        {
            var comparisonObj = obj as Metadata;

            // A non-Metadata argument falls back to reference equality, which is always false
            // here.
            if(comparisonObj == null)
                return base.Equals(obj);

            // The comparison is ordinal and case-sensitive. Two null Property values are equal.
            return comparisonObj.Property == Property;
        }

        public override int GetHashCode()
        {
            // Returns 0 for a null Property, which matches Equals treating two null Property
            // values as equal.
            return Property?.GetHashCode() ?? 0;
        }
    }
}
