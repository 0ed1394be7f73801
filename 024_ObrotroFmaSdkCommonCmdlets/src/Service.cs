using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace Obrotro.Fma.Sdk.CommonCmdlets{

    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "Service", Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.Fma.Sdk.ServiceCore")]
    public class Service
    {
        [DataMember]
        public string[] ActiveSiteServices { get; set; }

        [DataMember]
        public ServiceState CurrentState { get; set; }

        [DataMember]
        public string DNSName { get; set; }

        [DataMember]
        public string DatabaseUserName { get; set; }

        [DataMember]
        public DateTime LastActivityTime { get; set; }

        [DataMember]
        public DateTime LastStartTime { get; set; }

        [DataMember]
        public string MachineName { get; set; }

        [DataMember]
        public Dictionary<string, string> MetadataMap { get; set; }

        [DataMember]
        public string OSType { get; set; }

        [DataMember]
        public string OSVersion { get; set; }

        [DataMember]
        public string SID { get; set; }

        [DataMember]
        public Guid ServiceHostId { get; set; }

        [DataMember]
        public string ServiceVersion { get; set; }

        [DataMember]
        public int Uid { get; set; }
	}
}
