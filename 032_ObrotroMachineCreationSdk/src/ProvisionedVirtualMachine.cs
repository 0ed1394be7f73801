using System;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using Obrotro.MachineCreation.Sdk.Resources;

namespace Obrotro.MachineCreation.Sdk
{
    /// <summary>
    ///     Represents details of a provisioned virtual machine.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ProvisionedVirtualMachine", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.MachineCreation.Definitions")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ImportProvVmModel))]
    public class ProvisionedVirtualMachine : Obrotro.Fma.Sdk.CommonCmdlets.ITimeConvertible
    {
        /// <summary>
        /// Converts date and time in this model to local time from utc.
        /// </summary>
        /// <returns>true</returns>
        public Boolean ToLocalTime()
        {
            CreationDate = CreationDate.ToLocalTime();
            LastBootTime = LastBootTime.ToLocalTime();
            PropertyUpdateWindowStart = PropertyUpdateWindowStart?.ToLocalTime();
            PropertyUpdateWindowEnd = PropertyUpdateWindowEnd?.ToLocalTime();
            return true;
        }

        /// <summary>
        ///     Gets a localized description of the Windows activation error code,
        /// or "Unrecognized" for an unknown code.
        /// </summary>
        public String WindowsActivationStatusVirtualMachineError
        {
            get
            {
                switch (WindowsActivationStatusErrorCode)
                {
                    case "Unknown": return Resources.Resources.Unknown;
                    case "Success": return Resources.Resources.Success;
                    case "MicrosoftCommunicationError": return Resources.Resources.MicrosoftCommunicationError;
                    case "ErrorReceivedFromMachineCreationServicesPlugin": return Resources.Resources.ErrorReceivedFromMachineCreationServicesPlugin;
                    case "KeyLimitExceeded": return Resources.Resources.KeyLimitExceeded;
                    case "InvalidKeyType": return Resources.Resources.InvalidKeyType;
                    case "InvalidInstallationID": return Resources.Resources.InvalidInstallationID;
                    case "UnrecognizedError": return Resources.Resources.UnrecognizedError;
                    case "BlockedKey": return Resources.Resources.BlockedKey;
                    default:
                        return "Unrecognized";
                }
            }
        }

        private string ADAccountNameField;
        
        private string ADAccountSidField;
        
        private int CpuCountField;
        
        private DateTime CreationDateField;
        
        private string CurrentSnapshotNameField;
        
        private System.Nullable<int> CurrentSnapshotVersionField;
        
        private string DomainField;

        private bool ImageOutOfDateField;
        
        private bool LockField;
        
        private int MemoryMBField;
        
        private System.Nullable<System.Guid> PVSDeviceIdField;
        
        private System.Nullable<System.DateTime> PropertyUpdateWindowEndField;
        
        private System.Nullable<System.DateTime> PropertyUpdateWindowStartField;
        
        private System.Nullable<int> ProvVMConfigurationUpdateVersionField;
        
        private System.Nullable<int> ProvVMConfigurationVersionField;
        
        private string ProvisioningSchemeNameField;
        
        private System.Guid ProvisioningSchemeUidField;
        
        private System.Nullable<int> ProvisioningSchemeUpdateVersionField;
        
        private int ProvisioningSchemeVersionField;
        
        private string TagField;
        
        private string VMIdField;
        
        private string VMNameField;
        
        private string WindowsActivationStatusField;
        
        private string WindowsActivationStatusErrorCodeField;
        
        private string WindowsActivationTypeProvisionedVirtualMachineField;
        
        private string AssignedImageField;
        
        private string BootedImageField;
        
        private System.Nullable<int> DataDiskIndexField;
        
        private System.Guid HostingUnitUidField;
        
        private System.Guid HypervisorConnectionUidField;
        
        private int IdentityDiskIndexField;
        
        private System.DateTime LastBootTimeField;
        
        private int OSDiskIndexField;
        
        private System.Nullable<int> PersonalVDiskIndexField;
        
        private string PersonalVDiskStorageField;
        
        private string StorageIdField;
        
        private NetworkMap[] NetworkMapsField;
        
        private string DataDiskIdField;
        
        private string IdentityDiskIdField;
        
        private string IdentityDiskStorageField;
        
        private string PersonalVDiskIdField;
        
        private string[] SecurityGroupsField;
        
        private System.Collections.Generic.Dictionary<string, AdditionalStorageDiskImage> AdditionalStorageField;
        
        private bool UseFullDiskCloneProvisioningField;
        
        private int WriteBackCacheMemorySizeField;
        
        private string CustomVmDataField;
        
        private bool WorkgroupMachineField;
        
        private bool CleanOnBootField;
        
        private System.Guid IdentityPoolUidField;
        
        private bool UseWriteBackCacheField;
        
        private int WriteBackCacheDiskSizeField;
        
        /// <summary>
        ///     Gets or sets name of AD account for this virtual machine
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ADAccountName
        {
            get
            {
                return this.ADAccountNameField;
            }
            set
            {
                this.ADAccountNameField = value;
            }
        }
        
        /// <summary>
        ///     Gets or sets SID for AD account for this virtual machine
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ADAccountSid
        {
            get
            {
                return this.ADAccountSidField;
            }
            set
            {
                this.ADAccountSidField = value;
            }
        }
        
        /// <summary>
        ///     Gets or sets number of CPUs
        /// </summary>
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
        
        /// <summary>
        ///     Gets or sets creation date
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime CreationDate
        {
            get
            {
                return this.CreationDateField;
            }
            set
            {
                this.CreationDateField = value;
            }
        }
        
        /// <summary>
        ///     Gets or sets current snapshot name
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CurrentSnapshotName
        {
            get
            {
                return this.CurrentSnapshotNameField;
            }
            set
            {
                this.CurrentSnapshotNameField = value;
            }
        }
        
        /// <summary>
        ///     Gets or sets current snapshot version
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> CurrentSnapshotVersion
        {
            get
            {
                return this.CurrentSnapshotVersionField;
            }
            set
            {
                this.CurrentSnapshotVersionField = value;
            }
        }
        
        /// <summary>
        ///     Gets or sets domain for this virtual machine
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Domain
        {
            get
            {
                return this.DomainField;
            }
            set
            {
                this.DomainField = value;
            }
        }

        /// <summary>
        ///     Gets or sets whether the image of the VM is out of date.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ImageOutOfDate
        {
            get
            {
                return this.ImageOutOfDateField;
            }
            set
            {
                this.ImageOutOfDateField = value;
            }
        }
        
        /// <summary>
        ///     Gets or sets whether the virtual machine is locked
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Lock
        {
            get
            {
                return this.LockField;
            }
            set
            {
                this.LockField = value;
            }
        }
        
        /// <summary>
        ///     Gets or sets memory size in MB
        /// </summary>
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
        
        /// <summary>
        ///     Gets or sets PVS deviceId
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.Guid> PVSDeviceId
        {
            get
            {
                return this.PVSDeviceIdField;
            }
            set
            {
                this.PVSDeviceIdField = value;
            }
        }
        
        /// <summary>
        ///     Gets or sets end of property update window
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> PropertyUpdateWindowEnd
        {
            get
            {
                return this.PropertyUpdateWindowEndField;
            }
            set
            {
                this.PropertyUpdateWindowEndField = value;
            }
        }
        
        /// <summary>
        ///     Gets or sets start of property update window
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> PropertyUpdateWindowStart
        {
            get
            {
                return this.PropertyUpdateWindowStartField;
            }
            set
            {
                this.PropertyUpdateWindowStartField = value;
            }
        }
        
        /// <summary>
        ///     Gets or sets intended configuration version for the image update
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> ProvVMConfigurationUpdateVersion
        {
            get
            {
                return this.ProvVMConfigurationUpdateVersionField;
            }
            set
            {
                this.ProvVMConfigurationUpdateVersionField = value;
            }
        }
        
        /// <summary>
        ///     Gets or sets provisioning scheme configuration version for this virtual machine
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> ProvVMConfigurationVersion
        {
            get
            {
                return this.ProvVMConfigurationVersionField;
            }
            set
            {
                this.ProvVMConfigurationVersionField = value;
            }
        }
        
        /// <summary>
        ///     Gets or sets provisioning scheme name this virtual machine belongs to
        /// </summary>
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
        
        /// <summary>
        ///     Gets or sets provisioning scheme uid
        /// </summary>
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
        
        /// <summary>
        ///     Gets or sets intended image version for the image update
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> ProvisioningSchemeUpdateVersion
        {
            get
            {
                return this.ProvisioningSchemeUpdateVersionField;
            }
            set
            {
                this.ProvisioningSchemeUpdateVersionField = value;
            }
        }
        
        /// <summary>
        ///     Gets or sets provisioning scheme version this virtual machine belongs to
        /// </summary>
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
        
        /// <summary>
        ///     Gets or sets used in provisioning scheme management for some hypervisors
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Tag
        {
            get
            {
                return this.TagField;
            }
            set
            {
                this.TagField = value;
            }
        }
        
        /// <summary>
        ///     Gets or sets the VM's ID
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        ///     Gets or sets the VM's Name
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        ///     Gets or sets value returned by the hypervisor for Windows Activation Status query
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WindowsActivationStatus
        {
            get
            {
                return this.WindowsActivationStatusField;
            }
            set
            {
                this.WindowsActivationStatusField = value;
            }
        }
        
        /// <summary>
        ///     Gets or sets Message returned by the hypervisor for Windows Activation Status query
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WindowsActivationStatusErrorCode
        {
            get
            {
                return this.WindowsActivationStatusErrorCodeField;
            }
            set
            {
                this.WindowsActivationStatusErrorCodeField = value;
            }
        }
        
        /// <summary>
        ///     Gets or sets Windows activation type of virtual machine
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WindowsActivationTypeProvisionedVirtualMachine
        {
            get
            {
                return this.WindowsActivationTypeProvisionedVirtualMachineField;
            }
            set
            {
                this.WindowsActivationTypeProvisionedVirtualMachineField = value;
            }
        }
        
        /// <summary>
        ///     Gets or sets assigned image disk identification string
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=25)]
        public string AssignedImage
        {
            get
            {
                return this.AssignedImageField;
            }
            set
            {
                this.AssignedImageField = value;
            }
        }
        
        /// <summary>
        ///     Gets or sets booted image disk identification string
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=26)]
        public string BootedImage
        {
            get
            {
                return this.BootedImageField;
            }
            set
            {
                this.BootedImageField = value;
            }
        }
        
        /// <summary>
        ///     Gets or sets data disk index
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=27)]
        public System.Nullable<int> DataDiskIndex
        {
            get
            {
                return this.DataDiskIndexField;
            }
            set
            {
                this.DataDiskIndexField = value;
            }
        }
        
        /// <summary>
        ///     Gets or sets hosting unit identification
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=28)]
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
        
        /// <summary>
        ///     Gets or sets hypervisor connection identification
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=29)]
        public System.Guid HypervisorConnectionUid
        {
            get
            {
                return this.HypervisorConnectionUidField;
            }
            set
            {
                this.HypervisorConnectionUidField = value;
            }
        }
        
        /// <summary>
        ///     Gets or sets identity disk index
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=30)]
        public int IdentityDiskIndex
        {
            get
            {
                return this.IdentityDiskIndexField;
            }
            set
            {
                this.IdentityDiskIndexField = value;
            }
        }
        
        /// <summary>
        ///     Gets or sets last boot time
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=31)]
        public System.DateTime LastBootTime
        {
            get
            {
                return this.LastBootTimeField;
            }
            set
            {
                this.LastBootTimeField = value;
            }
        }
        
        /// <summary>
        ///     Gets or sets OS disk index
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=32)]
        public int OSDiskIndex
        {
            get
            {
                return this.OSDiskIndexField;
            }
            set
            {
                this.OSDiskIndexField = value;
            }
        }
        
        /// <summary>
        ///     Gets or sets personal vDisk disk index
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=33)]
        public System.Nullable<int> PersonalVDiskIndex
        {
            get
            {
                return this.PersonalVDiskIndexField;
            }
            set
            {
                this.PersonalVDiskIndexField = value;
            }
        }
        
        /// <summary>
        ///     Gets or sets storage location for personal vDisk
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=34)]
        public string PersonalVDiskStorage
        {
            get
            {
                return this.PersonalVDiskStorageField;
            }
            set
            {
                this.PersonalVDiskStorageField = value;
            }
        }
        
        /// <summary>
        ///     Gets or sets storage id for the virtual machine in the underlying hypervisor
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=35)]
        public string StorageId
        {
            get
            {
                return this.StorageIdField;
            }
            set
            {
                this.StorageIdField = value;
            }
        }
        
        /// <summary>
        ///     Gets or sets network maps for the virtual machine
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=36)]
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
        
        /// <summary>
        ///     Gets or sets data disk identification string
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=37)]
        public string DataDiskId
        {
            get
            {
                return this.DataDiskIdField;
            }
            set
            {
                this.DataDiskIdField = value;
            }
        }
        
        /// <summary>
        ///     Gets or sets identity disk identification string
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=38)]
        public string IdentityDiskId
        {
            get
            {
                return this.IdentityDiskIdField;
            }
            set
            {
                this.IdentityDiskIdField = value;
            }
        }
        
        /// <summary>
        ///     Gets or sets storage location for the identity disk
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=39)]
        public string IdentityDiskStorage
        {
            get
            {
                return this.IdentityDiskStorageField;
            }
            set
            {
                this.IdentityDiskStorageField = value;
            }
        }
        
        /// <summary>
        ///     Gets or sets personal vDisk disk identification string
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=40)]
        public string PersonalVDiskId
        {
            get
            {
                return this.PersonalVDiskIdField;
            }
            set
            {
                this.PersonalVDiskIdField = value;
            }
        }
        
        /// <summary>
        ///     Gets or sets security groups for the virtual machine
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=41)]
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
        
        /// <summary>
        ///     Gets or sets Additional storage disks for virtual machine
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=42)]
        public System.Collections.Generic.Dictionary<string, AdditionalStorageDiskImage> AdditionalStorage
        {
            get
            {
                return this.AdditionalStorageField;
            }
            set
            {
                this.AdditionalStorageField = value;
            }
        }
        
        /// <summary>
        ///     Gets or sets whether full disk clone provisioning will be used
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=43)]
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
        
        /// <summary>
        ///     Gets or sets write back cache memory size
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=44)]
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
        
        /// <summary>
        ///     Gets or sets data passed from image to virtual machine
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=45)]
        public string CustomVmData
        {
            get
            {
                return this.CustomVmDataField;
            }
            set
            {
                this.CustomVmDataField = value;
            }
        }
        
        /// <summary>
        ///     Gets or sets whether virtual machine is a workgroup machine
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=46)]
        public bool WorkgroupMachine
        {
            get
            {
                return this.WorkgroupMachineField;
            }
            set
            {
                this.WorkgroupMachineField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets a value indicating whether the VM should be cleaned upon boot.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=47)]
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

        /// <summary>
        /// Gets or sets the Identity Pool UID.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=48)]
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

        /// <summary>
        /// Gets or sets a value indicating whether the VM should use write back cache.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=49)]
        public bool UseWriteBackCache
        {
            get
            {
                return this.UseWriteBackCacheField;
            }
            set
            {
                this.UseWriteBackCacheField = value;
            }
        }

        /// <summary>
        /// Gets or sets the write back cache disk size.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=50)]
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
    }
}
