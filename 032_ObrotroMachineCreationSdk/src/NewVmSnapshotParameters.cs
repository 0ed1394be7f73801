namespace Obrotro.MachineCreation.Sdk
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="NewVmSnapshotParameters", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.MachineCreation.Definitions")]
    public partial class NewVmSnapshotParameters : object
    {
        
        private bool DeletionProtectedField;
        
        private string ProvisioningSchemeNameField;
        
        private System.Guid ProvisioningSchemeUidField;
        
        private string SnapshotNamingSchemeField;
        
        private bool UserVisibleField;

        private string[] VMNamesField;

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool DeletionProtected
        {
            get
            {
                return this.DeletionProtectedField;
            }
            set
            {
                this.DeletionProtectedField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SnapshotNamingScheme
        {
            get
            {
                return this.SnapshotNamingSchemeField;
            }
            set
            {
                this.SnapshotNamingSchemeField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool UserVisible
        {
            get
            {
                return this.UserVisibleField;
            }
            set
            {
                this.UserVisibleField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] VMNames
        {
            get
            {
                return this.VMNamesField;
            }
            set
            {
                this.VMNamesField = value;
            }
        }
    }
}
