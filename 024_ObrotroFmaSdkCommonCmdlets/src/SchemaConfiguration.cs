using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace Obrotro.Fma.Sdk.CommonCmdlets{

    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "SchemaConfiguration", Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.Fma.Sdk.ServiceCore")]
    public class SchemaConfiguration
    {
        [DataMember]
        public bool AzureDatabase { get; set; }

        [DataMember]
        public string DataStore { get; set; }

        [DataMember]
        public string DatabaseName { get; set; }

        [DataMember]
        public string DatabaseRights { get; set; }

        [DataMember]
        public bool LocalDatabase { get; set; }

        [DataMember]
        public string ScriptType { get; set; }

        [DataMember]
        public string ServiceGroupName { get; set; }

        [DataMember]
        public string Sid { get; set; }
	}
}
