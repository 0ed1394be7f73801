namespace Obrotro.MachineCreation.Sdk {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="NewImageSchemeParameters", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.MachineCreation.Definitions")]
    public class NewImageSchemeParameters {
        private int CpuCountField;
        private string CustomPropertiesField;
        private System.Guid ImageSchemeUidField;
        private string MachineProfileField;
        private string MachineProfileHostingUnitNameField;
        private int MemoryMBField;
        private NetworkMap[] NetworkMapsField;
        private string NetworkMapsHostingUnitNameField;
        private string ServiceOfferingField;
        private string ServiceOfferingHostingUnitNameField;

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
        public string CustomProperties {
            get {
                return this.CustomPropertiesField;
            }
            set {
                this.CustomPropertiesField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid ImageSchemeUid {
            get {
                return this.ImageSchemeUidField;
            }
            set {
                this.ImageSchemeUidField = value;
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
        public string MachineProfileHostingUnitName {
            get {
                return this.MachineProfileHostingUnitNameField;
            }
            set {
                this.MachineProfileHostingUnitNameField = value;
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
        public NetworkMap[] NetworkMaps {
            get {
                return this.NetworkMapsField;
            }
            set {
                this.NetworkMapsField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NetworkMapsHostingUnitName {
            get {
                return this.NetworkMapsHostingUnitNameField;
            }
            set {
                this.NetworkMapsHostingUnitNameField = value;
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
        public string ServiceOfferingHostingUnitName {
            get {
                return this.ServiceOfferingHostingUnitNameField;
            }
            set {
                this.ServiceOfferingHostingUnitNameField = value;
            }
        }
    }
}
