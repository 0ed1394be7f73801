namespace Obrotro.MachineCreation.Sdk {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ProvisioningSchemeVersion", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.MachineCreation.Definitions")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ScopeReference[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ScopeReference))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.TaskTerminatingError))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceConfigurationData))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.Service))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceState))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.Task))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.SchemaConfiguration))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ObjectReferenceCount[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ObjectReferenceCount))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ProvSchemeWarning[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ProvSchemeWarning))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ImageStatus))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ProvTaskStatus))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AdditionalStorageDiskImage))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DiskRecord[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DiskRecord))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MachineCreationStatus))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(StorageStatus))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ProvisioningSchemeType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(OsType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(VDASessionSupport))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PreparationType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ImportType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ImageVersionStatus))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ImageVersionSpecContext))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ImageVersionSpecStatus))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ScopedObject))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ScopedObjectType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(JobType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ProvisioningScheme))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(NetworkMap[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(NetworkMap))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ProvSchemeWarningType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(VMImage))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ProvSchemeImageVersionSpecHistory))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ProvisionedVirtualMachine))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ProvisionedSnapshot))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ProvisionedSnapshot[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ProvisionedSnapshotCreation))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ExceptionSurrogate[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ExceptionSurrogate))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ProvisionedSnapshotCreation[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ProvisionedMachineConfiguration))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ProvisionedMachineConfigurationResultantSet))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(NewProvisioningSchemeState))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ProvisionVMState))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ProvVMInfo))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(VMStatus))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ProvVMInfo[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(VirtualMachineCreation))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(VirtualMachineCreation[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DiskImage))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(NewProvSchemeStorage[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(NewProvSchemeStorage))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ProvSchemeValidationFailure[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ProvSchemeValidationFailure))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ProvMetadataConfiguration))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PendingImageDelete))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ProvWarning))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(OperationEvent))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(OperationEvent[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ImageDefinition))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ImageVersion))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ImageVersionSpec))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ImageInstance[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ImageInstance))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ImageRuntimeEnvironment))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(OperatingSystemInfo))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PagingFileSetting[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PagingFileSetting))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ImageScheme))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(NewProvisioningSchemeParameters))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(NewVmParameters))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(NewVmSnapshotParameters))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ResetProvVMSnapshotParameters))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RemoveProvSchemeParameters))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PublishImageParameters))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SetProvisioningSchemeImageParameters))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ProvSchemeResourceInStorage))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ProvisionedResourceInStorage[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ProvisionedResourceInStorage))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ResetProvVMDiskParameters))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ImportProvisioningSchemeParameters))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ProvisionedResource))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ProvisionedSchemeResource))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CreatedResource[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CreatedResource))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ProvisionedResourceMetadata[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ProvisionedResourceMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ProvisionedImageVersionResource[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ProvisionedImageVersionResource))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ProvisionedVirtualMachineResource[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ProvisionedVirtualMachineResource))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TagOperationError[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TagOperationError))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(HypResource[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(HypResource))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ImportProvVmModel[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ImportProvVmModel))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(NewImageDefinitionParameters))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(NewImageVersionParameters))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AddProvImageVersionSpecParameters))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(NewProvImageVersionSpecParameters))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(NewImageSchemeParameters))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RemoveProvImageVersionSpecParameters))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RemoveProvSchemeVersionParameters))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SetProvisioningSchemeParameters))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClearProvisioningSchemeWarningParameters))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SetProvVMParameters))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.Metadata[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.Metadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(string[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, string>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, AdditionalStorageDiskImage>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, ExceptionSurrogate[]>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(int[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Guid[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, object>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(object[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(bool[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(long[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.WorkflowStatus))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.DateTimeOffset))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Version))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Version[]))]
    public partial class ProvisioningSchemeVersion {
        
        private System.Nullable<int> CpuCountField;
        
        private string CustomPropertiesField;
        
        private string MachineProfileField;
        
        private System.Nullable<int> MemoryInMBField;
        
        private NetworkMap[] NetworkMapsField;
        
        private string ProvisioningSchemeNameField;
        
        private System.Guid ProvisioningSchemeUidField;
        
        private string[] SecurityGroupsField;
        
        private string ServiceOfferingField;
        
        private object VMMetadataField;
        
        private int VersionField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> CpuCount {
            get {
                return this.CpuCountField;
            }
            set {
                this.CpuCountField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CustomProperties {
            get {
                return this.CustomPropertiesField;
            }
            set {
                this.CustomPropertiesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MachineProfile {
            get {
                return this.MachineProfileField;
            }
            set {
                this.MachineProfileField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> MemoryInMB {
            get {
                return this.MemoryInMBField;
            }
            set {
                this.MemoryInMBField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public NetworkMap[] NetworkMaps {
            get {
                return this.NetworkMapsField;
            }
            set {
                this.NetworkMapsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProvisioningSchemeName {
            get {
                return this.ProvisioningSchemeNameField;
            }
            set {
                this.ProvisioningSchemeNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid ProvisioningSchemeUid {
            get {
                return this.ProvisioningSchemeUidField;
            }
            set {
                this.ProvisioningSchemeUidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] SecurityGroups {
            get {
                return this.SecurityGroupsField;
            }
            set {
                this.SecurityGroupsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ServiceOffering {
            get {
                return this.ServiceOfferingField;
            }
            set {
                this.ServiceOfferingField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public object VMMetadata {
            get {
                return this.VMMetadataField;
            }
            set {
                this.VMMetadataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Version {
            get {
                return this.VersionField;
            }
            set {
                this.VersionField = value;
            }
        }
    }
}
