namespace Obrotro.MachineCreation.Sdk
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ProvisionedResource", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.MachineCreation.Definitions")]
    public partial class ProvisionedResource : object
    {
        
        private ProvisionedSchemeResource ProvisionedSchemeField;
        
        private ProvisionedImageVersionResource[] ProvisionedImageVersionField;

        private ProvisionedVirtualMachineResource[] ProvisionedVirtualMachineField;

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ProvisionedSchemeResource ProvisionedScheme
        {
            get
            {
                return this.ProvisionedSchemeField;
            }
            set
            {
                this.ProvisionedSchemeField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public ProvisionedImageVersionResource[] ProvisionedImageVersion
        {
            get
            {
                return this.ProvisionedImageVersionField;
            }
            set
            {
                this.ProvisionedImageVersionField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public ProvisionedVirtualMachineResource[] ProvisionedVirtualMachine
        {
            get
            {
                return this.ProvisionedVirtualMachineField;
            }
            set
            {
                this.ProvisionedVirtualMachineField = value;
            }
        }
    }
}
