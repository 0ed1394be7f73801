namespace Obrotro.MachineCreation.Sdk
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ResetProvVMDiskParameters", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.MachineCreation.Definitions")]
    public partial class ResetProvVMDiskParameters : object
    {
        
        private string DiskTypeField;
        
        private string[] NamesField;
        
        private string ProvSchemeNameField;
        
        private System.Guid ProvSchemeUidField;

        private bool RefreshAllField;

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DiskType
        {
            get
            {
                return this.DiskTypeField;
            }
            set
            {
                this.DiskTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] Names
        {
            get
            {
                return this.NamesField;
            }
            set
            {
                this.NamesField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProvSchemeName
        {
            get
            {
                return this.ProvSchemeNameField;
            }
            set
            {
                this.ProvSchemeNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid ProvSchemeUid
        {
            get
            {
                return this.ProvSchemeUidField;
            }
            set
            {
                this.ProvSchemeUidField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool RefreshAll
        {
            get
            {
                return this.RefreshAllField;
            }
            set
            {
                this.RefreshAllField = value;
            }
        }
    }
}
