namespace Obrotro.MachineCreation.Sdk {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="HypResource", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.MachineCreation.Definitions")]
    public class HypResource : CreatedResource {
        private string ProvisioningSchemeIdField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProvisioningSchemeId {
            get {
                return this.ProvisioningSchemeIdField;
            }
            set {
                this.ProvisioningSchemeIdField = value;
            }
        }
    }
}
