namespace Obrotro.MachineCreation.Sdk
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="NewProvisioningSchemeParameters", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.MachineCreation.Definitions")]
    public partial class NewProvisioningSchemeParameters : object
    {
        
        private bool CleanOnBootField;
        
        private int CpuCountField;
        
        private string CultureNameField;

        private string CustomPropertiesField;
        
        private bool DedicatedTenancyField;
        
        private bool ForceCreateField;
        
        private string HostingUnitNameField;

        private System.Guid HostingUnitUidField;

        private string IdentityPoolNameField;

        private System.Guid IdentityPoolUidField;
        
        private string ImageDefinitionNameField;
        
        private string ImageVersionNumberField;

        private System.Nullable<System.Guid> ImageVersionSpecUidField;

        private string MachineProfileField;
        
        private string MasterImageField;
        
        private string MasterImageHostingUnitNameField;
        
        private string MasterImageNoteField;
        
        private int MemoryMBField;
        
        private System.Collections.Generic.Dictionary<string, string> MetadataField;
        
        private string NameField;
        
        private NetworkMap[] NetworkMapsField;
        
        private bool NoImagePreparationField;

        private System.Nullable<System.Guid> PVSSiteField;

        private System.Nullable<System.Guid> PVSVDiskField;
        
        private string ProvisioningSchemeTypeField;
        
        private bool ResetAdministratorPasswordsField;
        
        private string[] ScopeField;
        
        private string[] SecurityGroupsField;

        private string ServiceOfferingField;

        private string TenancyTypeField;
        
        private bool UseFullDiskCloneProvisioningField;
        
        private bool ValidateField;
        
        private int WriteBackCacheDiskSizeField;
        
        private char WriteBackCacheDriveLetterField;
        
        private int WriteBackCacheMemorySizeField;

        private string FunctionalLevelField;

        private int InitialBatchSizeHintField;

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CleanOnBoot
        {
            get
            {
                return this.CleanOnBootField;
            }
            set
            {
                this.CleanOnBootField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int CpuCount
        {
            get
            {
                return this.CpuCountField;
            }
            set
            {
                this.CpuCountField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CultureName
        {
            get
            {
                return this.CultureNameField;
            }
            set
            {
                this.CultureNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CustomProperties
        {
            get
            {
                return this.CustomPropertiesField;
            }
            set
            {
                this.CustomPropertiesField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool DedicatedTenancy
        {
            get
            {
                return this.DedicatedTenancyField;
            }
            set
            {
                this.DedicatedTenancyField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ForceCreate
        {
            get
            {
                return this.ForceCreateField;
            }
            set
            {
                this.ForceCreateField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IdentityPoolName
        {
            get
            {
                return this.IdentityPoolNameField;
            }
            set
            {
                this.IdentityPoolNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid IdentityPoolUid
        {
            get
            {
                return this.IdentityPoolUidField;
            }
            set
            {
                this.IdentityPoolUidField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ImageDefinitionName
        {
            get
            {
                return this.ImageDefinitionNameField;
            }
            set
            {
                this.ImageDefinitionNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ImageVersionNumber
        {
            get
            {
                return this.ImageVersionNumberField;
            }
            set
            {
                this.ImageVersionNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.Guid> ImageVersionSpecUid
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
        public string MachineProfile
        {
            get
            {
                return this.MachineProfileField;
            }
            set
            {
                this.MachineProfileField = value;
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
        public int MemoryMB
        {
            get
            {
                return this.MemoryMBField;
            }
            set
            {
                this.MemoryMBField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.Dictionary<string, string> Metadata
        {
            get
            {
                return this.MetadataField;
            }
            set
            {
                this.MetadataField = value;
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
        public NetworkMap[] NetworkMaps
        {
            get
            {
                return this.NetworkMapsField;
            }
            set
            {
                this.NetworkMapsField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool NoImagePreparation
        {
            get
            {
                return this.NoImagePreparationField;
            }
            set
            {
                this.NoImagePreparationField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.Guid> PVSSite
        {
            get
            {
                return this.PVSSiteField;
            }
            set
            {
                this.PVSSiteField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.Guid> PVSVDisk
        {
            get
            {
                return this.PVSVDiskField;
            }
            set
            {
                this.PVSVDiskField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProvisioningSchemeType
        {
            get
            {
                return this.ProvisioningSchemeTypeField;
            }
            set
            {
                this.ProvisioningSchemeTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ResetAdministratorPasswords
        {
            get
            {
                return this.ResetAdministratorPasswordsField;
            }
            set
            {
                this.ResetAdministratorPasswordsField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] Scope
        {
            get
            {
                return this.ScopeField;
            }
            set
            {
                this.ScopeField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] SecurityGroups
        {
            get
            {
                return this.SecurityGroupsField;
            }
            set
            {
                this.SecurityGroupsField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ServiceOffering
        {
            get
            {
                return this.ServiceOfferingField;
            }
            set
            {
                this.ServiceOfferingField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TenancyType
        {
            get
            {
                return this.TenancyTypeField;
            }
            set
            {
                this.TenancyTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool UseFullDiskCloneProvisioning
        {
            get
            {
                return this.UseFullDiskCloneProvisioningField;
            }
            set
            {
                this.UseFullDiskCloneProvisioningField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Validate
        {
            get
            {
                return this.ValidateField;
            }
            set
            {
                this.ValidateField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int WriteBackCacheDiskSize
        {
            get
            {
                return this.WriteBackCacheDiskSizeField;
            }
            set
            {
                this.WriteBackCacheDiskSizeField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public char WriteBackCacheDriveLetter
        {
            get
            {
                return this.WriteBackCacheDriveLetterField;
            }
            set
            {
                this.WriteBackCacheDriveLetterField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int WriteBackCacheMemorySize
        {
            get
            {
                return this.WriteBackCacheMemorySizeField;
            }
            set
            {
                this.WriteBackCacheMemorySizeField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=35)]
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
        [System.Runtime.Serialization.DataMemberAttribute(Order=36)]
        public int InitialBatchSizeHint
        {
            get
            {
                return this.InitialBatchSizeHintField;
            }
            set
            {
                this.InitialBatchSizeHintField = value;
            }
        }
    }
}
