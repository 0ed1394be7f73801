namespace Obrotro.MachineCreation.Sdk {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ProvisionedImageVersionResource", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.MachineCreation.Definitions")]
    public class ProvisionedImageVersionResource : ProvisionedSchemeResource {
        private string ImageStatusField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ImageStatus {
            get {
                return this.ImageStatusField;
            }
            set {
                this.ImageStatusField = value;
            }
        }
    }
}
