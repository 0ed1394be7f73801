using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace Obrotro.Fma.Sdk.CommonCmdlets {


    /// <summary>
    /// Metadata related to a given service.
    /// </summary>
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "Metadata", Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.XDInterServiceTypes")]
    public class Metadata : ITimeConvertible {
        [DataMember]
        public string Property { get; set; }

        [DataMember]
        public string Value { get; set; }

        public override string ToString()
        {
            return Property + " = " + Value;
        }

        /// <summary>
        /// Convert this objects dates to the local time to reduce test complexity.
        /// </summary>
        public bool ToLocalTime()
        {
            return false;
        }
    }
}
