using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.Serialization;
using Obrotro.Fma.Sdk.Dal;

namespace Obrotro.Fma.Sdk.CommonCmdlets{

    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "DataStoreConfiguration", Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.Fma.Sdk.ServiceCore")]
    public class DataStoreConfiguration
    {
        [DataMember]
        public string ConnectionString { get; set; }

        [DataMember]
        public string DataStore { get; set; }

        [DataMember]
        public DatabaseType DatabaseType { get; set; }

        [DataMember]
        public string Provider { get; set; }

        [DataMember]
        public string SchemaName { get; set; }

        [DataMember]
        public ServiceStatus Status { get; set; }
	}
}
