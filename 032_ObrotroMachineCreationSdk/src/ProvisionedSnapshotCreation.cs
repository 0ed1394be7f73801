using System;

namespace Obrotro.MachineCreation.Sdk
{
    /// <summary>
    ///     Represents details of a provisioned image creation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ProvisionedSnapshotCreation", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.MachineCreation.Definitions")]
    public class ProvisionedSnapshotCreation : Obrotro.Fma.Sdk.CommonCmdlets.ITimeConvertible
    {
        /// <summary>
        ///     Converts date and time in this model to local time from utc.
        /// </summary>
        /// <returns>
        ///     false, since nothing is converted.
        /// </returns>
        public Boolean ToLocalTime()
        {
            return false;
        }

        private string ADAccountSidField;
        
        private DateTime CreationUTCDateTimeField;
        
        private bool DeletionProtectionField;
        
        private string HypervisorIdField;
        
        private System.Nullable<int> ProvVMConfigurationVersionField;
        
        private string ProvisioningSchemeNameField;
        
        private System.Guid ProvisioningSchemeUidField;
        
        private int ProvisioningSchemeVersionField;
        
        private string SnapshotNameField;
        
        private int SnapshotStatusField;
        
        private System.Guid SnapshotUidField;
        
        private int SnapshotVersionField;
        
        private string StatusField;
        
        private string StatusAdditionalInformationField;
        
        private bool UserVisibleField;
        
        private string VMIdField;
        
        private string VMNameField;

        private ExceptionSurrogate[] DiagnosticInformationField;

        /// <summary>
        ///     Gets or sets SID for the provisioning scheme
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
        ///     Gets or sets creation date for the image
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime CreationUTCDateTime
        {
            get
            {
                return this.CreationUTCDateTimeField;
            }
            set
            {
                this.CreationUTCDateTimeField = value;
            }
        }
        
        /// <summary>
        ///     Gets or sets whether snapshot is protected from deletion
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool DeletionProtection
        {
            get
            {
                return this.DeletionProtectionField;
            }
            set
            {
                this.DeletionProtectionField = value;
            }
        }
        
        /// <summary>
        ///     Gets or sets id of underlying hypervisor that is backing this provisioning scheme
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string HypervisorId
        {
            get
            {
                return this.HypervisorIdField;
            }
            set
            {
                this.HypervisorIdField = value;
            }
        }
        
        /// <summary>
        ///     Gets or sets version of provisioning scheme configuration that was used to create this snapshot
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
        ///     Gets or sets provisioning scheme name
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
        ///     Gets or sets version of provisioning scheme set that was used to create this snapshot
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
        ///     Gets or sets name of the image created by provisioning scheme
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SnapshotName
        {
            get
            {
                return this.SnapshotNameField;
            }
            set
            {
                this.SnapshotNameField = value;
            }
        }

        /// <summary>
        /// Gets or sets snapshot status.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int SnapshotStatus
        {
            get
            {
                return this.SnapshotStatusField;
            }
            set
            {
                this.SnapshotStatusField = value;
            }
        }

        /// <summary>
        ///     Gets or sets image uid
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid SnapshotUid
        {
            get
            {
                return this.SnapshotUidField;
            }
            set
            {
                this.SnapshotUidField = value;
            }
        }
        
        /// <summary>
        ///     Gets or sets version for this provisioned image
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int SnapshotVersion
        {
            get
            {
                return this.SnapshotVersionField;
            }
            set
            {
                this.SnapshotVersionField = value;
            }
        }
        
        /// <summary>
        ///     Gets or sets status
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Status
        {
            get
            {
                return this.StatusField;
            }
            set
            {
                this.StatusField = value;
            }
        }
        
        /// <summary>
        ///     Gets or sets additional information when in certain intermediate machine state
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StatusAdditionalInformation
        {
            get
            {
                return this.StatusAdditionalInformationField;
            }
            set
            {
                this.StatusAdditionalInformationField = value;
            }
        }
        
        /// <summary>
        ///     Gets or sets whether the virtual machine is user visible
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool UserVisible
        {
            get
            {
                return this.UserVisibleField;
            }
            set
            {
                this.UserVisibleField = value;
            }
        }
        
        /// <summary>
        ///     Gets or sets id of virtual machine in the underlying hypervisor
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
        ///     Gets or sets name of virtual machine in the underlying hypervisor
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
        ///     Gets or sets diagnostic information about failed operations.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=17)]
        public ExceptionSurrogate[] DiagnosticInformation
        {
            get
            {
                return this.DiagnosticInformationField;
            }
            set
            {
                this.DiagnosticInformationField = value;
            }
        }
    }
}
