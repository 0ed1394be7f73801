namespace Obrotro.MachineCreation.Sdk {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="TagOperationError", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.MachineCreation.Definitions")]
    public class TagOperationError {
        private string ResourceNameField;
        private string ResourceTypeField;
        private string TagFailureReasonField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ResourceName {
            get {
                return this.ResourceNameField;
            }
            set {
                this.ResourceNameField = value;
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

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TagFailureReason {
            get {
                return this.TagFailureReasonField;
            }
            set {
                this.TagFailureReasonField = value;
            }
        }
    }
}
