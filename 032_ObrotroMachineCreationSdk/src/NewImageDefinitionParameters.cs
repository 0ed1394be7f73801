namespace Obrotro.MachineCreation.Sdk {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="NewImageDefinitionParameters", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.MachineCreation.Definitions")]
    public class NewImageDefinitionParameters {
        private string DescriptionField;
        private string ImageDefinitionNameField;
        private System.Collections.Generic.Dictionary<string, string> MetadataField;
        private string OsTypeField;
        private string VDASessionSupportField;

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
        public System.Collections.Generic.Dictionary<string, string> Metadata {
            get {
                return this.MetadataField;
            }
            set {
                this.MetadataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OsType {
            get {
                return this.OsTypeField;
            }
            set {
                this.OsTypeField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string VDASessionSupport {
            get {
                return this.VDASessionSupportField;
            }
            set {
                this.VDASessionSupportField = value;
            }
        }
    }
}
