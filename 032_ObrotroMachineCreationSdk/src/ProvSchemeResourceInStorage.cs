namespace Obrotro.MachineCreation.Sdk
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ProvSchemeResourceInStorage", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.MachineCreation.Definitions")]
    public partial class ProvSchemeResourceInStorage : object
    {
        
        private System.Guid ProvisioningSchemeUidField;
        
        private string ProvisioningSchemeNameField;
        
        private System.Guid HostingUnitUidField;
        
        private string HostingUnitNameField;

        private ProvisionedResourceInStorage[] ProvResourceInStorageField;

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid ProvisioningSchemeUid
        {
            get
            {
                return this.ProvisioningSchemeUidField;
            }
            set
            {
                this.ProvisioningSchemeUidField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public string ProvisioningSchemeName
        {
            get
            {
                return this.ProvisioningSchemeNameField;
            }
            set
            {
                this.ProvisioningSchemeNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public System.Guid HostingUnitUid
        {
            get
            {
                return this.HostingUnitUidField;
            }
            set
            {
                this.HostingUnitUidField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public string HostingUnitName
        {
            get
            {
                return this.HostingUnitNameField;
            }
            set
            {
                this.HostingUnitNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public ProvisionedResourceInStorage[] ProvResourceInStorage
        {
            get
            {
                return this.ProvResourceInStorageField;
            }
            set
            {
                this.ProvResourceInStorageField = value;
            }
        }
    }
}
