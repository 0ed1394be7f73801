using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace Obrotro.Fma.Sdk.CommonCmdlets{

    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "ServiceConfigurationData", Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.Fma.Sdk.ServiceCore")]
    public class ServiceConfigurationData
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Value { get; set; }
	}
}
