namespace Obrotro.MachineCreation.Sdk
{
    using System.Runtime.Serialization;
    using System.ServiceModel;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ProvisioningScheme", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.MachineCreation.Definitions")]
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
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ProvisioningSchemeVersion))]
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
    public class ProvisioningScheme : Obrotro.Fma.Sdk.CommonCmdlets.ITimeConvertible
    {
        
        private bool CleanOnBootField;
        
        private string[] ControllerAddressField;
        
        private int CpuCountField;
        
        private int DiskSizeField;
        
        private string HostingUnitNameField;
        
        private System.Guid HostingUnitUidField;
        
        private string IdentityPoolNameField;
        
        private System.Guid IdentityPoolUidField;
        
        private string ImageDefinitionNameField;
        
        private System.Nullable<int> ImageVersionNumberField;
        
        private System.Nullable<System.Guid> ImageVersionSpecUidField;
        
        private int MachineCountField;
        
        private string MachineProfileField;
        
        private string MasterImageVMField;
        
        private System.DateTime MasterImageVMDateField;
        
        private int MemoryMBField;
        
        private Obrotro.Fma.Sdk.CommonCmdlets.Metadata[] MetadataField;
        
        private System.Collections.Generic.Dictionary<string, string> MetadataMapField;
        
        private System.Nullable<System.Guid> PVSSiteField;
        
        private System.Nullable<System.Guid> PVSVDiskField;
        
        private string ProvisioningSchemeNameField;
        
        private string ProvisioningSchemeTypeField;
        
        private System.Guid ProvisioningSchemeUidField;
        
        private int ProvisioningSchemeVersionField;
        
        private string StateField;
        
        private System.Nullable<System.Guid> TaskIdField;
        
        private object VMMetadataField;
        
        private string WindowsActivationTypeField;
        
        private char PersonalVDiskDriveLetterField;
        
        private int PersonalVDiskDriveSizeField;
        
        private bool UsePersonalVDiskStorageField;
        
        private NetworkMap[] NetworkMapsField;
        
        private ScopeReference[] ScopesField;
        
        private bool DedicatedTenancyField;
        
        private string GpuTypeIdField;
        
        private bool ResetAdministratorPasswordsField;
        
        private string[] SecurityGroupsField;
        
        private string ServiceOfferingField;
        
        private string TenancyTypeField;
        
        private System.Guid CurrentMasterImageUidField;
        
        private string CustomPropertiesField;
        
        private string ImageRuntimeInfoField;
        
        private bool UseFullDiskCloneProvisioningField;
        
        private bool UseWriteBackCacheField;
        
        private int WriteBackCacheDiskSizeField;
        
        private char WriteBackCacheDriveLetterField;
        
        private int WriteBackCacheMemorySizeField;
        
        private ProvSchemeWarning[] WarningsField;
        
        private int WriteBackCacheDiskIndexField;

        public bool ToLocalTime()
        {
            this.MasterImageVMDate = MasterImageVMDate.ToLocalTime();
            return true;
        }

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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] ControllerAddress
        {
            get
            {
                return this.ControllerAddressField;
            }
            set
            {
                this.ControllerAddressField = value;
            }
        }
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int DiskSize
        {
            get
            {
                return this.DiskSizeField;
            }
            set
            {
                this.DiskSizeField = value;
            }
        }
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> ImageVersionNumber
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int MachineCount
        {
            get
            {
                return this.MachineCountField;
            }
            set
            {
                this.MachineCountField = value;
            }
        }
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MasterImageVM
        {
            get
            {
                return this.MasterImageVMField;
            }
            set
            {
                this.MasterImageVMField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime MasterImageVMDate
        {
            get
            {
                return this.MasterImageVMDateField;
            }
            set
            {
                this.MasterImageVMDateField = value;
            }
        }
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Obrotro.Fma.Sdk.CommonCmdlets.Metadata[] Metadata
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ProvisioningSchemeVersion
        {
            get
            {
                return this.ProvisioningSchemeVersionField;
            }
            set
            {
                this.ProvisioningSchemeVersionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string State
        {
            get
            {
                return this.StateField;
            }
            set
            {
                this.StateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.Guid> TaskId
        {
            get
            {
                return this.TaskIdField;
            }
            set
            {
                this.TaskIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public object VMMetadata
        {
            get
            {
                return this.VMMetadataField;
            }
            set
            {
                this.VMMetadataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WindowsActivationType
        {
            get
            {
                return this.WindowsActivationTypeField;
            }
            set
            {
                this.WindowsActivationTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=28)]
        public char PersonalVDiskDriveLetter {
            get {
                return this.PersonalVDiskDriveLetterField;
            }
            set {
                this.PersonalVDiskDriveLetterField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=29)]
        public int PersonalVDiskDriveSize {
            get {
                return this.PersonalVDiskDriveSizeField;
            }
            set {
                this.PersonalVDiskDriveSizeField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=30)]
        public bool UsePersonalVDiskStorage {
            get {
                return this.UsePersonalVDiskStorageField;
            }
            set {
                this.UsePersonalVDiskStorageField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=31)]
        public NetworkMap[] NetworkMaps {
            get {
                return this.NetworkMapsField;
            }
            set {
                this.NetworkMapsField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=32)]
        public ScopeReference[] Scopes {
            get {
                return this.ScopesField;
            }
            set {
                this.ScopesField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=33)]
        public bool DedicatedTenancy {
            get {
                return this.DedicatedTenancyField;
            }
            set {
                this.DedicatedTenancyField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=34)]
        public string GpuTypeId {
            get {
                return this.GpuTypeIdField;
            }
            set {
                this.GpuTypeIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=35)]
        public bool ResetAdministratorPasswords {
            get {
                return this.ResetAdministratorPasswordsField;
            }
            set {
                this.ResetAdministratorPasswordsField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=36)]
        public string[] SecurityGroups {
            get {
                return this.SecurityGroupsField;
            }
            set {
                this.SecurityGroupsField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=37)]
        public string ServiceOffering {
            get {
                return this.ServiceOfferingField;
            }
            set {
                this.ServiceOfferingField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=38)]
        public string TenancyType {
            get {
                return this.TenancyTypeField;
            }
            set {
                this.TenancyTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=39)]
        public System.Guid CurrentMasterImageUid {
            get {
                return this.CurrentMasterImageUidField;
            }
            set {
                this.CurrentMasterImageUidField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=40)]
        public string CustomProperties {
            get {
                return this.CustomPropertiesField;
            }
            set {
                this.CustomPropertiesField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=41)]
        public string ImageRuntimeInfo {
            get {
                return this.ImageRuntimeInfoField;
            }
            set {
                this.ImageRuntimeInfoField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=42)]
        public bool UseFullDiskCloneProvisioning {
            get {
                return this.UseFullDiskCloneProvisioningField;
            }
            set {
                this.UseFullDiskCloneProvisioningField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=43)]
        public bool UseWriteBackCache {
            get {
                return this.UseWriteBackCacheField;
            }
            set {
                this.UseWriteBackCacheField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=44)]
        public int WriteBackCacheDiskSize {
            get {
                return this.WriteBackCacheDiskSizeField;
            }
            set {
                this.WriteBackCacheDiskSizeField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=45)]
        public char WriteBackCacheDriveLetter {
            get {
                return this.WriteBackCacheDriveLetterField;
            }
            set {
                this.WriteBackCacheDriveLetterField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=46)]
        public int WriteBackCacheMemorySize {
            get {
                return this.WriteBackCacheMemorySizeField;
            }
            set {
                this.WriteBackCacheMemorySizeField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=47)]
        public ProvSchemeWarning[] Warnings {
            get {
                return this.WarningsField;
            }
            set {
                this.WarningsField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=48)]
        public int WriteBackCacheDiskIndex {
            get {
                return this.WriteBackCacheDiskIndexField;
            }
            set {
                this.WriteBackCacheDiskIndexField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ScopeReference", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.Fma.Sdk.ServiceCore")]
    public class ScopeReference : Obrotro.Fma.Sdk.CommonCmdlets.ITimeConvertible
    {
        
        private System.Guid ScopeIdField;
        
        private string ScopeNameField;

        public bool ToLocalTime()
        {
            return false;
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid ScopeId
        {
            get
            {
                return this.ScopeIdField;
            }
            set
            {
                this.ScopeIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ScopeName
        {
            get
            {
                return this.ScopeNameField;
            }
            set
            {
                this.ScopeNameField = value;
            }
        }
    }
}
