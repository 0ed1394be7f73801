namespace Obrotro.MachineCreation.Sdk
{
    using System;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Runtime.Serialization;
    
    /// <summary>
    /// Encapsulates a provisioned machine configuration that is the resultant set of all applicable
    /// configurations of a VM or a snapshot.
    /// </summary>
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [DataContractAttribute(Name="ProvisionedMachineConfigurationResultantSet", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.MachineCreation.Definitions" +
        "")]
    public class ProvisionedMachineConfigurationResultantSet
    {
        
        private System.Nullable<int> CpuCountField;
        
        private string CustomPropertiesField;
        
        private string MachineProfileField;

        private System.Nullable<int> MemoryInMBField;
        
        private string ProvisioningSchemeNameField;
        
        private System.Guid ProvisioningSchemeUidField;
        
        private string ServiceOfferingField;
        
        private string VMIdField;
        
        private string VMNameField;
        
        /// <summary>
        /// Number of CPUs.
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
        /// Amount of RAM.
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
        /// Name of the provisioning scheme.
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
        /// UID of the provisioning scheme.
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
        /// VM Id of the virtual machine/snapshot this applies to.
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
        /// VM Name of the virtual machine/snapshot this applies to.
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
    }
}
