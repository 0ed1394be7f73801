namespace Obrotro.Configuration.Sdk
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Site", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.Configuration.DataModel")]
    public partial class Site
    {
        
        private System.Nullable<System.Guid> ConfigurationLoggingServiceGroupUidField;
        
        private System.Nullable<System.Guid> ConfigurationServiceGroupUidField;
        
        private System.Nullable<System.Guid> DelegatedAdministrationServiceGroupUidField;
        
        private System.Nullable<System.DateTime> LastNotIdleReportTimeField;
        
        private string LicenseServerNameField;
        
        private int LicenseServerPortField;
        
        private System.Uri LicenseServerUriField;
        
        private string LicensingBurnInField;
        
        private System.Nullable<System.DateTime> LicensingBurnInDateField;
        
        private string LicensingModelField;
        
        private System.Collections.Generic.Dictionary<string, string> MetadataMapField;
        
        private string PrimaryZoneNameField;
        
        private System.Guid PrimaryZoneUidField;
        
        private string ProductCodeField;
        
        private string ProductEditionField;
        
        private string ProductVersionField;
        
        private bool SaaSEnabledField;
        
        private System.Guid SiteGuidField;
        
        private string SiteNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Nullable<System.Guid> ConfigurationLoggingServiceGroupUid
        {
            get
            {
                return this.ConfigurationLoggingServiceGroupUidField;
            }
            set
            {
                this.ConfigurationLoggingServiceGroupUidField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Nullable<System.Guid> ConfigurationServiceGroupUid
        {
            get
            {
                return this.ConfigurationServiceGroupUidField;
            }
            set
            {
                this.ConfigurationServiceGroupUidField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Nullable<System.Guid> DelegatedAdministrationServiceGroupUid
        {
            get
            {
                return this.DelegatedAdministrationServiceGroupUidField;
            }
            set
            {
                this.DelegatedAdministrationServiceGroupUidField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> LastNotIdleReportTime
        {
            get
            {
                return this.LastNotIdleReportTimeField;
            }
            set
            {
                this.LastNotIdleReportTimeField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LicenseServerName
        {
            get
            {
                return this.LicenseServerNameField;
            }
            set
            {
                this.LicenseServerNameField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int LicenseServerPort
        {
            get
            {
                return this.LicenseServerPortField;
            }
            set
            {
                this.LicenseServerPortField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Uri LicenseServerUri
        {
            get
            {
                return this.LicenseServerUriField;
            }
            set
            {
                this.LicenseServerUriField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LicensingBurnIn
        {
            get
            {
                return this.LicensingBurnInField;
            }
            set
            {
                this.LicensingBurnInField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Nullable<System.DateTime> LicensingBurnInDate
        {
            get
            {
                return this.LicensingBurnInDateField;
            }
            set
            {
                this.LicensingBurnInDateField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LicensingModel
        {
            get
            {
                return this.LicensingModelField;
            }
            set
            {
                this.LicensingModelField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.Dictionary<string, string> MetadataMap
        {
            get
            {
                return this.MetadataMapField;
            }
            set
            {
                this.MetadataMapField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PrimaryZoneName
        {
            get
            {
                return this.PrimaryZoneNameField;
            }
            set
            {
                this.PrimaryZoneNameField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid PrimaryZoneUid
        {
            get
            {
                return this.PrimaryZoneUidField;
            }
            set
            {
                this.PrimaryZoneUidField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProductCode
        {
            get
            {
                return this.ProductCodeField;
            }
            set
            {
                this.ProductCodeField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProductEdition
        {
            get
            {
                return this.ProductEditionField;
            }
            set
            {
                this.ProductEditionField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProductVersion
        {
            get
            {
                return this.ProductVersionField;
            }
            set
            {
                this.ProductVersionField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool SaaSEnabled
        {
            get
            {
                return this.SaaSEnabledField;
            }
            set
            {
                this.SaaSEnabledField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid SiteGuid
        {
            get
            {
                return this.SiteGuidField;
            }
            set
            {
                this.SiteGuidField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SiteName
        {
            get
            {
                return this.SiteNameField;
            }
            set
            {
                this.SiteNameField = value;
            }
        }
    }
}
