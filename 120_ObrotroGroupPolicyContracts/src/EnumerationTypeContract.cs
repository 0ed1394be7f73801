/*
 * Groups a type name with its EnumerationMemberContract members, stored as an array.
 */
using System.Linq;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.Contracts
{
    [DataContract]
    public class EnumerationTypeContract
    {
        public EnumerationTypeContract() {}

        public EnumerationTypeContract(string typeName, IEnumerable<EnumerationMemberContract> members)
        {
            TypeName = typeName;
            // ToArray enumerates members once into a new array, so a lazy source is not run again
            // later; a null members argument throws ArgumentNullException.
            Members = members.ToArray();
        }

        [DataMember]
        public string TypeName { get; set; }
        [DataMember]
        public EnumerationMemberContract[] Members { get; set; }
    }
}
