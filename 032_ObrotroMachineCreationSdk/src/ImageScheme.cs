namespace Obrotro.MachineCreation.Sdk {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ImageScheme", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.MachineCreation.Definitions")]
    public partial class ImageScheme {
        
        private int CpuCountField;
        
        private string CustomPropertiesField;
        
        private System.Guid ImageSchemeUidField;
        
        private string MachineProfileField;
        
        private int MemoryMBField;
        
        private NetworkMap[] NetworkMapsField;
        
        private string ServiceOfferingField;
        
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
        public string ServiceOffering {
            get {
                return this.ServiceOfferingField;
            }
            set {
                this.ServiceOfferingField = value;
            }
        }
    }
}
