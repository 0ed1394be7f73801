using System.Runtime.Serialization;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.MachineCreation.Sdk
{
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "NetworkMap", Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.MachineCreation.Definitions")]
    public class NetworkMap : ITimeConvertible
    {
        private string  DeviceIdField;
        private string  NetworkIdField;
        private string  NetworkPathField;

        [DataMember]public string  DeviceId    {  get{ return DeviceIdField;  }set{  DeviceIdField = value;  }}
        [DataMember]public string  NetworkId    {  get{ return NetworkIdField;  }set{  NetworkIdField = value;  }}
        [DataMember]public string  NetworkPath    {  get{ return NetworkPathField;  }set{  NetworkPathField = value;  }}
        public bool ToLocalTime() { return false; }

    }
}
