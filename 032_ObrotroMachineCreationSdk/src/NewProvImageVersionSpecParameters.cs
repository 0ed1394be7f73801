namespace Obrotro.MachineCreation.Sdk {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="NewProvImageVersionSpecParameters", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.MachineCreation.Definitions")]
    public class NewProvImageVersionSpecParameters {
        private NewImageSchemeParameters ImageSchemeParametersField;
        private string MasterImageField;
        private System.Collections.Generic.Dictionary<string, string> MetadataField;
        private System.Guid SourceImageVersionSpecUidField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public NewImageSchemeParameters ImageSchemeParameters {
            get {
                return this.ImageSchemeParametersField;
            }
            set {
                this.ImageSchemeParametersField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MasterImage {
            get {
                return this.MasterImageField;
            }
            set {
                this.MasterImageField = value;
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
        public System.Guid SourceImageVersionSpecUid {
            get {
                return this.SourceImageVersionSpecUidField;
            }
            set {
                this.SourceImageVersionSpecUidField = value;
            }
        }
    }
}
