namespace Obrotro.MachineCreation.Sdk
{
    using System;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Runtime.Serialization;
    
    /// <summary>
    /// Represents a Obrotro defined additional storage disk image e.g. Disk with the memory
    /// snapshot.
    /// </summary>
    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name="AdditionalStorageDiskImage", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.MachineCreation.DataModel")]
    public class AdditionalStorageDiskImage
    {
        
        private string DiskIdField;
        
        private int DiskIndexField;
        
        private int DiskSizeField;
        
        private string StorageIdField;
        
        private string StorageTypeNameField;
        
        #region Properties
        /// <summary>
        /// Disk ID used by the hypervisor for managing this disk.
        /// </summary>
        [DataMemberAttribute()]
        public string DiskId
        {
            get
            {
                return this.DiskIdField;
            }
            set
            {
                this.DiskIdField = value;
            }
        }
        
        /// <summary>
        /// Index of this disk on a virtual machine.
        /// </summary>
        [DataMemberAttribute()]
        public int DiskIndex
        {
            get
            {
                return this.DiskIndexField;
            }
            set
            {
                this.DiskIndexField = value;
            }
        }
        
        /// <summary>
        /// Size of the disk in MB.
        /// </summary>
        [DataMemberAttribute()]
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
        
        /// <summary>
        /// Storage resource identifier.
        /// </summary>
        [DataMemberAttribute()]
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
        /// Disk storage type name.
        /// </summary>
        [DataMemberAttribute()]
        public string StorageTypeName
        {
            get
            {
                return this.StorageTypeNameField;
            }
            set
            {
                this.StorageTypeNameField = value;
            }
        }
        #endregion
    }
}
