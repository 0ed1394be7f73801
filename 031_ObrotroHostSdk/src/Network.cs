using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.Serialization;

#pragma warning disable SA1300 // Wcf migrated types are named according to their wcf counterpart

namespace Obrotro.Host.Sdk
{
    /// <summary>
    /// Represents a network.
    /// </summary>
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "Network", Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.Host.DataModel")]
    public class Network
    {
        /// <summary>
        ///  Gets or sets the network identifier.
        /// </summary>
        [DataMember]
        public string NetworkId { get; set; }

        /// <summary>
        /// Gets or sets the network path.
        /// </summary>
        [DataMember]
        public string NetworkPath { get; set; }

        /// <summary>
        /// ToString method
        /// </summary>
        public override string ToString()
        {
            return this.NetworkPath;
        }
    }
}
