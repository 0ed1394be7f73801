namespace Obrotro.MachineCreation.Sdk
{
    using Obrotro.Fma.Sdk.CommonCmdlets;
    using System;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Runtime.Serialization;
    
    /// <summary>
    /// The custom properties and/or the overridden properties (i.e. CPU count and/or Memory) and/or
    /// overridden machine profile to a virtual machine. The target object is by default a virtual
    /// machine/snapshot unless the snapshot is specified using virtual machine name or VM Id.
    /// </summary>
    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name="ProvisionedMachineConfiguration", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.MachineCreation.Definitions" +
        "")]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.ScopeReference[]))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.ScopeReference))]
    [KnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.TaskTerminatingError))]
    [KnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceConfigurationData))]
    [KnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.Service))]
    [KnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceState))]
    [KnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.Task))]
    [KnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord))]
    [KnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.SchemaConfiguration))]
    [KnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord[]))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.ObjectReferenceCount[]))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.ObjectReferenceCount))]
    [KnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.ProvSchemeWarning[]))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.ProvSchemeWarning))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.ImageStatus))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.ProvTaskStatus))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.AdditionalStorageDiskImage))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.DiskRecord[]))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.DiskRecord))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.MachineCreationStatus))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.StorageStatus))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.ProvisioningSchemeType))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.OsType))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.VDASessionSupport))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.PreparationType))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.ImportType))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.ImageVersionStatus))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.ImageVersionSpecContext))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.ImageVersionSpecStatus))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.ScopedObject))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.ScopedObjectType))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.JobType))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.ProvisioningScheme))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.NetworkMap[]))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.NetworkMap))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.ProvSchemeWarningType))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.VMImage))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.ProvSchemeImageVersionSpecHistory))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.ProvisionedVirtualMachine))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.ProvisionedSnapshot))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.ProvisionedSnapshot[]))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.ProvisionedSnapshotCreation))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.ExceptionSurrogate[]))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.ExceptionSurrogate))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.ProvisionedSnapshotCreation[]))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.ProvisionedMachineConfigurationResultantSet))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.ProvisioningSchemeVersion))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.NewProvisioningSchemeState))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.ProvisionVMState))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.ProvVMInfo))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.VMStatus))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.ProvVMInfo[]))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.VirtualMachineCreation))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.VirtualMachineCreation[]))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.DiskImage))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.NewProvSchemeStorage[]))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.NewProvSchemeStorage))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.ProvSchemeValidationFailure[]))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.ProvSchemeValidationFailure))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.ProvMetadataConfiguration))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.PendingImageDelete))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.ProvWarning))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.OperationEvent))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.OperationEvent[]))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.ImageDefinition))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.ImageVersion))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.ImageVersionSpec))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.ImageInstance[]))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.ImageInstance))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.ImageRuntimeEnvironment))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.OperatingSystemInfo))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.PagingFileSetting[]))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.PagingFileSetting))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.ImageScheme))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.NewProvisioningSchemeParameters))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.NewVmParameters))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.NewVmSnapshotParameters))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.ResetProvVMSnapshotParameters))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.RemoveProvSchemeParameters))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.PublishImageParameters))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.SetProvisioningSchemeImageParameters))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.ProvSchemeResourceInStorage))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.ProvisionedResourceInStorage[]))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.ProvisionedResourceInStorage))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.ResetProvVMDiskParameters))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.ImportProvisioningSchemeParameters))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.ProvisionedResource))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.ProvisionedSchemeResource))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.CreatedResource[]))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.CreatedResource))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.ProvisionedResourceMetadata[]))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.ProvisionedResourceMetadata))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.ProvisionedImageVersionResource[]))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.ProvisionedImageVersionResource))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.ProvisionedVirtualMachineResource[]))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.ProvisionedVirtualMachineResource))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.TagOperationError[]))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.TagOperationError))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.HypResource[]))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.HypResource))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.ImportProvVmModel[]))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.ImportProvVmModel))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.NewImageDefinitionParameters))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.NewImageVersionParameters))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.AddProvImageVersionSpecParameters))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.NewProvImageVersionSpecParameters))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.NewImageSchemeParameters))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.RemoveProvImageVersionSpecParameters))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.RemoveProvSchemeVersionParameters))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.SetProvisioningSchemeParameters))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.ClearProvisioningSchemeWarningParameters))]
    [KnownTypeAttribute(typeof(Obrotro.MachineCreation.Sdk.SetProvVMParameters))]
    [KnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.Metadata[]))]
    [KnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.Metadata))]
    [KnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance[]))]
    [KnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance))]
    [KnownTypeAttribute(typeof(string[]))]
    [KnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, string>))]
    [KnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, Obrotro.MachineCreation.Sdk.AdditionalStorageDiskImage>))]
    [KnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, Obrotro.MachineCreation.Sdk.ExceptionSurrogate[]>))]
    [KnownTypeAttribute(typeof(int[]))]
    [KnownTypeAttribute(typeof(System.Guid[]))]
    [KnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, object>))]
    [KnownTypeAttribute(typeof(object[]))]
    [KnownTypeAttribute(typeof(bool[]))]
    [KnownTypeAttribute(typeof(long[]))]
    [KnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.WorkflowStatus))]
    [KnownTypeAttribute(typeof(System.DateTimeOffset))]
    [KnownTypeAttribute(typeof(System.Version))]
    [KnownTypeAttribute(typeof(System.Version[]))]
    public class ProvisionedMachineConfiguration
    {

        private System.Nullable<int> CpuCountField;
        
        private string CustomPropertiesField;
        
        private string MachineProfileField;

        private System.Nullable<int> MemoryInMBField;
        
        private string ProvisioningSchemeNameField;
        
        private System.Guid ProvisioningSchemeUidField;
        
        private string ServiceOfferingField;
        
        private string VMIdField;
        
        private object VMMetadataField;
        
        private string VMNameField;
        
        private int VersionField;
        
        #region Properties
        /// <summary>
        /// Number of CPUs assigned to the virtual machine in this instance. Absence of this value
        /// indicates that the values of the attribute in the machine creation will be reflected here
        /// unchanged.
        /// </summary>
        [DataMemberAttribute()]
        public System.Nullable<int> CpuCount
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
        
        /// <summary>
        /// Array of custom key value pairs defined by the host administrator.
        /// </summary>
        [DataMemberAttribute()]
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
        
        /// <summary>
        /// Machine profile to be used by a hypervisor that supports machine profiles (templates or
        /// other mechanisms for defining a machine) rather than direct specification of
        /// storage/network parameters.
        /// </summary>
        [DataMemberAttribute()]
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
        
        /// <summary>
        /// Amount of RAM assigned to the virtual machine in this instance. Absence of this value
        /// indicates that the values of the attribute in the machine creation will be reflected here
        /// unchanged.
        /// </summary>
        [DataMemberAttribute()]
        public System.Nullable<int> MemoryInMB
        {
            get
            {
                return this.MemoryInMBField;
            }
            set
            {
                this.MemoryInMBField = value;
            }
        }
        
        /// <summary>
        /// Name of the provisioning scheme assigned to the virtual machine in this instance.
        /// </summary>
        [DataMemberAttribute()]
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
        
        /// <summary>
        /// UID of the provisioning scheme assigned to the virtual machine in this instance.
        /// </summary>
        [DataMemberAttribute()]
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
        
        /// <summary>
        /// Service offering to be used by a hypervisor that has a predefined selection of VM service
        /// offering (e.g. Amazon EC2) rather than direct specification of CPUs/memory.
        /// </summary>
        [DataMemberAttribute()]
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
        
        /// <summary>
        /// VM Id of the virtual machine this instance of the configuration applies to.
        /// </summary>
        [DataMemberAttribute()]
        public string VMId
        {
            get
            {
                return this.VMIdField;
            }
            set
            {
                this.VMIdField = value;
            }
        }
        
        /// <summary>
        /// VM Metadata to be used by a hypervisor that supports VM Metadata configurations.
        /// </summary>
        [DataMemberAttribute()]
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
        
        /// <summary>
        /// VM Name of the virtual machine this instance of the configuration applies to.
        /// </summary>
        [DataMemberAttribute()]
        public string VMName
        {
            get
            {
                return this.VMNameField;
            }
            set
            {
                this.VMNameField = value;
            }
        }
        
        /// <summary>
        /// Version number of this configuration.
        /// </summary>
        [DataMemberAttribute()]
        public int Version
        {
            get
            {
                return this.VersionField;
            }
            set
            {
                this.VersionField = value;
            }
        }
        #endregion
    }
}
