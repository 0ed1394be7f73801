namespace Obrotro.MachineCreation.Sdk
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="PublishImageParameters", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.MachineCreation.Definitions")]
    public partial class PublishImageParameters : object
    {
        
        private string AppScanResultsFileField;
        
        private bool DoNotStoreOldImageField;
        
        private string MasterImageField;
        
        private string MasterImageHostingUnitNameField;
        
        private string ProvSchemeNameField;
        
        private System.Guid ProvSchemeUidField;
        
        private string VhdResultDestinationField;

        private string VhdTemplateSourceField;

        private bool DoNotMakeImageCurrentField;

        private string FunctionalLevelField;

        private string MasterImageNoteField;

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AppScanResultsFile
        {
            get
            {
                return this.AppScanResultsFileField;
            }
            set
            {
                this.AppScanResultsFileField = value;
            }
        }
        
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
        public string MasterImage
        {
            get
            {
                return this.MasterImageField;
            }
            set
            {
                this.MasterImageField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MasterImageHostingUnitName
        {
            get
            {
                return this.MasterImageHostingUnitNameField;
            }
            set
            {
                this.MasterImageHostingUnitNameField = value;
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
        public string VhdResultDestination
        {
            get
            {
                return this.VhdResultDestinationField;
            }
            set
            {
                this.VhdResultDestinationField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string VhdTemplateSource
        {
            get
            {
                return this.VhdTemplateSourceField;
            }
            set
            {
                this.VhdTemplateSourceField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public bool DoNotMakeImageCurrent
        {
            get
            {
                return this.DoNotMakeImageCurrentField;
            }
            set
            {
                this.DoNotMakeImageCurrentField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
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
        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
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
    }
}
