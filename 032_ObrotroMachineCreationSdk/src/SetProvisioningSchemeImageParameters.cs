namespace Obrotro.MachineCreation.Sdk
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SetProvisioningSchemeImageParameters", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.MachineCreation.Definitions")]
    public partial class SetProvisioningSchemeImageParameters : object
    {
        
        private bool DoNotStoreOldImageField;
        
        private string FunctionalLevelField;
        
        private System.Guid ImageVersionSpecUidField;
        
        private string MasterImageNoteField;
        
        private string ProvSchemeNameField;
        
        private System.Guid ProvSchemeUidField;

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool DoNotStoreOldImage
        {
            get
            {
                return this.DoNotStoreOldImageField;
            }
            set
            {
                this.DoNotStoreOldImageField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FunctionalLevel
        {
            get
            {
                return this.FunctionalLevelField;
            }
            set
            {
                this.FunctionalLevelField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid ImageVersionSpecUid
        {
            get
            {
                return this.ImageVersionSpecUidField;
            }
            set
            {
                this.ImageVersionSpecUidField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MasterImageNote
        {
            get
            {
                return this.MasterImageNoteField;
            }
            set
            {
                this.MasterImageNoteField = value;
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
    }
}
