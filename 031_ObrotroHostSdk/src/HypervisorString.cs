using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.Serialization;

#pragma warning disable SA1300 // Wcf migrated types are named according to their wcf counterpart

namespace Obrotro.Host.Sdk
{
    /// <summary>
    /// A hypervisor string
    /// </summary>
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "HypervisorString", Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.Host.DataModel")]
    public class HypervisorString
    {
        /// <summary>
        /// Gets or sets ResourceStringCategory, the category of the string.
        /// </summary>
        [DataMember]
        public string Category { get; set; }

        /// <summary>
        /// Gets or sets DisplayText, the display text for the string
        /// </summary>
        [DataMember]
        public string DisplayText { get; set; }

        /// <summary>
        /// Gets or sets the lookup key. Supplying this key should return the displayText
        /// </summary>
        [DataMember]
        public string LookupKey { get; set; }

        /// <summary>
        /// ToString method
        /// </summary>
        public override string ToString()
        {
            return this.LookupKey;
        }
    }
}
