using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.Serialization;

#pragma warning disable SA1300 // Wcf migrated types are named according to their wcf counterpart

namespace Obrotro.Host.Sdk
{
    /// <summary>
    /// Hypervisor region
    /// </summary>
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "HypervisorRegion", Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.Host.DataModel")]
    public class HypervisorRegion
    {
        /// <summary>
        /// the account endpoint of the hypervisor region
        /// </summary>
        [DataMember]
        public string Endpoint { get; set; }

        /// <summary>
        /// the name of the hypervisor region.
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// ToString method
        /// </summary>
        public override string ToString()
        {
            return this.Name;
        }
    }
}
