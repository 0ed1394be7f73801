using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects.Contracts
{
    /// <summary>
    /// Defines an enumerated type for a setting.
    /// </summary>
    [DataContract]
    [Newtonsoft.Json.JsonObject(NamingStrategyType = typeof(Newtonsoft.Json.Serialization.CamelCaseNamingStrategy))]
    public class EnumerationType
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EnumerationType"/> class.
        /// </summary>
        public EnumerationType()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EnumerationType" /> class.
        /// </summary>
        /// <param name="typeName">Name of the enumerated type.</param>
        /// <param name="members">Array of enumeration members.</param>
        public EnumerationType(string typeName, IEnumerable<EnumerationMember> members)
        {
            // Both constructors leave the properties as given, so Members can be null after the
            // default constructor.
            TypeName = typeName;
            // Takes a snapshot of the sequence; a null members argument throws
            // ArgumentNullException.
            Members = members.ToArray();
        }

        /// <summary>
        /// Gets or sets the name of the type.
        /// </summary>
        /// <value>The name of the type.</value>
        [DataMember]
        public string TypeName { get; set; }

        /// <summary>
        /// Gets or sets the type members.
        /// </summary>
        /// <value>The array of <see cref="EnumerationMember"/>.</value>
        [DataMember]
        public EnumerationMember[] Members { get; set; }
    }
}
