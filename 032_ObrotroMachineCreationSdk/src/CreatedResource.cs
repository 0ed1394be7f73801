namespace Obrotro.MachineCreation.Sdk {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(HypResource))]
    [System.Runtime.Serialization.DataContractAttribute(Name="CreatedResource", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.MachineCreation.Definitions")]
    public class CreatedResource {
        private string IdField;
        private string ResourceTypeField;
        private ProvisionedResourceMetadata[] MetadataField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Id {
            get {
                return this.IdField;
            }
            set {
                this.IdField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ResourceType {
            get {
                return this.ResourceTypeField;
            }
            set {
                this.ResourceTypeField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public ProvisionedResourceMetadata[] Metadata {
            get {
                return this.MetadataField;
            }
            set {
                this.MetadataField = value;
            }
        }
    }
}
