namespace Obrotro.MachineCreation.Sdk {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SetProvisioningSchemeParameters", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.MachineCreation.Logic")]
    public class SetProvisioningSchemeParameters {
        private int CpuCountField;
        private string CultureNameField;
        private string CustomPropertiesField;
        private string IdentityPoolNameField;
        private System.Guid IdentityPoolUidField;
        private string MachineProfileField;
        private int MemoryMBField;
        private string NameField;
        private NetworkMap[] NetworkMapsField;
        private bool PassThruField;
        private string[] SecurityGroupsField;
        private string ServiceOfferingField;
        private bool SetCpuCountField;
        private bool SetMemoryMBField;
        private System.Guid UidField;
        private bool ValidateField;
        private System.Nullable<int> VersionField;
        private string VmMetadataField;
        private System.Nullable<int> WriteBackCacheDiskSizeField;
        private System.Nullable<int> WriteBackCacheMemorySizeField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int CpuCount {
            get {
                return this.CpuCountField;
            }
            set {
                this.CpuCountField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CultureName {
            get {
                return this.CultureNameField;
            }
            set {
                this.CultureNameField = value;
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
        public string IdentityPoolName {
            get {
                return this.IdentityPoolNameField;
            }
            set {
                this.IdentityPoolNameField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid IdentityPoolUid {
            get {
                return this.IdentityPoolUidField;
            }
            set {
                this.IdentityPoolUidField = value;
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
        public int MemoryMB {
            get {
                return this.MemoryMBField;
            }
            set {
                this.MemoryMBField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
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
        public bool PassThru {
            get {
                return this.PassThruField;
            }
            set {
                this.PassThruField = value;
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
        public bool SetCpuCount {
            get {
                return this.SetCpuCountField;
            }
            set {
                this.SetCpuCountField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool SetMemoryMB {
            get {
                return this.SetMemoryMBField;
            }
            set {
                this.SetMemoryMBField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid Uid {
            get {
                return this.UidField;
            }
            set {
                this.UidField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Validate {
            get {
                return this.ValidateField;
            }
            set {
                this.ValidateField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> Version {
            get {
                return this.VersionField;
            }
            set {
                this.VersionField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string VmMetadata {
            get {
                return this.VmMetadataField;
            }
            set {
                this.VmMetadataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> WriteBackCacheDiskSize {
            get {
                return this.WriteBackCacheDiskSizeField;
            }
            set {
                this.WriteBackCacheDiskSizeField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> WriteBackCacheMemorySize {
            get {
                return this.WriteBackCacheMemorySizeField;
            }
            set {
                this.WriteBackCacheMemorySizeField = value;
            }
        }
    }
}
