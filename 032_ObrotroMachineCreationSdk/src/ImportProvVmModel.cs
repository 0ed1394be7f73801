namespace Obrotro.MachineCreation.Sdk {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ImportProvVmModel", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.MachineCreation.Definitions")]
    public class ImportProvVmModel: ProvisionedVirtualMachine {
        private string FailureReasonField;
        private string ImportStatusField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FailureReason {
            get {
                return this.FailureReasonField;
            }
            set {
                this.FailureReasonField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ImportStatus {
            get {
                return this.ImportStatusField;
            }
            set {
                this.ImportStatusField = value;
            }
        }
    }
}
