namespace Obrotro.Configuration.Sdk {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SdkObjectReference", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.Configuration.DataModel")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ServiceGroup))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ConfigurationStatus))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Zone))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ZonedService))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(EdgeServer))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ConnectorAppliance))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Site))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(LocalData))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceConfigurationData))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.Service))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceState))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.SchemaConfiguration))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.Metadata[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.Metadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SdkObjectReference[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ConnectorAppliance[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(EdgeServer[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Zone[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(string[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, string>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, object>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(object[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Guid[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, object>[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Version))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Version[]))]
    public partial class SdkObjectReference {
        
        private string NameField;
        
        private object UniqueIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public object UniqueId {
            get {
                return this.UniqueIdField;
            }
            set {
                this.UniqueIdField = value;
            }
        }
    }
}
