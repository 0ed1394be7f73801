namespace Obrotro.MachineCreation.Sdk
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="RemoveProvSchemeParameters", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.MachineCreation.Definitions")]
    public partial class RemoveProvSchemeParameters : object
    {
        
        private bool ForgetVMField;
        
        private string ProvSchemeNameField;
        
        private System.Guid ProvSchemeUidField;
        
        private bool PurgeDBOnlyField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ForgetVM
        {
            get
            {
                return this.ForgetVMField;
            }
            set
            {
                this.ForgetVMField = value;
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
        public bool PurgeDBOnly
        {
            get
            {
                return this.PurgeDBOnlyField;
            }
            set
            {
                this.PurgeDBOnlyField = value;
            }
        }
    }
}
