namespace Obrotro.MachineCreation.Sdk {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ClearProvisioningSchemeWarningParameters", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.MachineCreation.Logic")]
    public class ClearProvisioningSchemeWarningParameters {
        private bool AllField;
        private string NameField;
        private System.Guid UidField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool All {
            get {
                return this.AllField;
            }
            set {
                this.AllField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid Uid {
            get {
                return this.UidField;
            }
            set {
                this.UidField = value;
            }
        }
    }
}
