namespace Obrotro.MachineCreation.Sdk {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="RemoveProvSchemeVersionParameters", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.MachineCreation.Logic")]
    public class RemoveProvSchemeVersionParameters {
        private string ProvSchemeNameField;
        private System.Guid ProvSchemeUidField;
        private int VersionField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProvSchemeName {
            get {
                return this.ProvSchemeNameField;
            }
            set {
                this.ProvSchemeNameField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid ProvSchemeUid {
            get {
                return this.ProvSchemeUidField;
            }
            set {
                this.ProvSchemeUidField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Version {
            get {
                return this.VersionField;
            }
            set {
                this.VersionField = value;
            }
        }
    }
}
