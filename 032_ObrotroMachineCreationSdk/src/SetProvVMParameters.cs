namespace Obrotro.MachineCreation.Sdk {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SetProvVMParameters", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.MachineCreation.Logic")]
    public class SetProvVMParameters {
        private System.Nullable<int> CpuCountField;
        private string CustomPropertiesField;
        private string MachineProfileField;
        private System.Nullable<int> MemoryInMBField;
        private string ProvSchemeNameField;
        private System.Guid ProvSchemeUidField;
        private bool RevertToProvSchemeConfigurationField;
        private string ServiceOfferingField;
        private string VMIdField;
        private string VMNameField;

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
        public string ProvSchemeName {
            get {
                return this.ProvSchemeNameField;
            }
            set {
                this.ProvSchemeNameField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid ProvSchemeUid {
            get {
                return this.ProvSchemeUidField;
            }
            set {
                this.ProvSchemeUidField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool RevertToProvSchemeConfiguration {
            get {
                return this.RevertToProvSchemeConfigurationField;
            }
            set {
                this.RevertToProvSchemeConfigurationField = value;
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
        public string VMId {
            get {
                return this.VMIdField;
            }
            set {
                this.VMIdField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string VMName {
            get {
                return this.VMNameField;
            }
            set {
                this.VMNameField = value;
            }
        }
    }
}
