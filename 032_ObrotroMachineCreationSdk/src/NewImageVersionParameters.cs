namespace Obrotro.MachineCreation.Sdk {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="NewImageVersionParameters", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.MachineCreation.Definitions")]
    public class NewImageVersionParameters {
        private string DescriptionField;
        private string ImageDefinitionNameField;
        private System.Guid ImageDefinitionUidField;
        private System.Collections.Generic.Dictionary<string, string> MetadataField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                this.DescriptionField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ImageDefinitionName {
            get {
                return this.ImageDefinitionNameField;
            }
            set {
                this.ImageDefinitionNameField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid ImageDefinitionUid {
            get {
                return this.ImageDefinitionUidField;
            }
            set {
                this.ImageDefinitionUidField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.Dictionary<string, string> Metadata {
            get {
                return this.MetadataField;
            }
            set {
                this.MetadataField = value;
            }
        }
    }
}
