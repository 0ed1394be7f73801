using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace Obrotro.Fma.Sdk.CommonCmdlets
{
[DebuggerStepThrough]
[GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
[DataContract(Name = "ServiceInstance", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.XDInterServiceTypes")]
	public class ServiceInstance
	{
            [DataMember]
            public string Address { get; set; }

            [DataMember]
            public string Binding { get; set; }

            [DataMember]
            public string InterfaceType { get; set; }

            [DataMember]
            public Metadata[] Metadata { get; set; }

            [DataMember]
            public Dictionary<string, string> MetadataMap { get; set; }

            [DataMember]
            public string ServiceAccount { get; set; }

            [DataMember]
            public string ServiceAccountSid { get; set; }

            [DataMember]
            public string ServiceGroupName { get; set; }

            [DataMember]
            public Guid ServiceGroupUid { get; set; }

            [DataMember]
            public Guid ServiceInstanceUid { get; set; }

            [DataMember]
            public string ServiceType { get; set; }

            [DataMember]
            public int Version { get; set; }
        }
}
