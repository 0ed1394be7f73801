namespace Obrotro.MachineCreation.Sdk
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ProvisionedSchemeResource", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.MachineCreation.Definitions")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ProvisionedImageVersionResource))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ProvisionedVirtualMachineResource))]
    public partial class ProvisionedSchemeResource : object
    {
        
        private string IdField;
        
        private string NameField;

        private CreatedResource[] ResourceField;

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Id
        {
            get
            {
                return this.IdField;
            }
            set
            {
                this.IdField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name
        {
            get
            {
                return this.NameField;
            }
            set
            {
                this.NameField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public CreatedResource[] Resource
        {
            get
            {
                return this.ResourceField;
            }
            set
            {
                this.ResourceField = value;
            }
        }
    }
}
