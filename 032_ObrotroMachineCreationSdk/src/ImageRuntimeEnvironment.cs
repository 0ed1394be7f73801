namespace Obrotro.MachineCreation.Sdk {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ImageRuntimeEnvironment", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.MachineCreation.Definitions")]
    public partial class ImageRuntimeEnvironment {
        
        private System.Collections.Generic.Dictionary<string, string> CapabilitiesField;
        
        private string DeviceEnrollmentStatusField;
        
        private string IdentityJoinStatusField;
        
        private OperatingSystemInfo OperatingSystemField;
        
        private PagingFileSetting[] PagingFileSettingsField;
        
        private System.Collections.Generic.Dictionary<string, string> VDAComponentsField;
        
        private string VDASessionSupportField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.Dictionary<string, string> Capabilities {
            get {
                return this.CapabilitiesField;
            }
            set {
                this.CapabilitiesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DeviceEnrollmentStatus {
            get {
                return this.DeviceEnrollmentStatusField;
            }
            set {
                this.DeviceEnrollmentStatusField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IdentityJoinStatus {
            get {
                return this.IdentityJoinStatusField;
            }
            set {
                this.IdentityJoinStatusField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public OperatingSystemInfo OperatingSystem {
            get {
                return this.OperatingSystemField;
            }
            set {
                this.OperatingSystemField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PagingFileSetting[] PagingFileSettings {
            get {
                return this.PagingFileSettingsField;
            }
            set {
                this.PagingFileSettingsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.Dictionary<string, string> VDAComponents {
            get {
                return this.VDAComponentsField;
            }
            set {
                this.VDAComponentsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string VDASessionSupport {
            get {
                return this.VDASessionSupportField;
            }
            set {
                this.VDASessionSupportField = value;
            }
        }
    }
}
