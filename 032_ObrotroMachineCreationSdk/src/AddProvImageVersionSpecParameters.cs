namespace Obrotro.MachineCreation.Sdk {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AddProvImageVersionSpecParameters", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.MachineCreation.Definitions")]
    public class AddProvImageVersionSpecParameters {
        private string HostingUnitNameField;
        private System.Guid HostingUnitUidField;
        private string ImageDefinitionNameField;
        private int ImageVersionNumberField;
        private System.Guid ImageVersionUidField;
        private string MasterImageField;
        private string MasterImageHostingUnitNameField;
        private System.Collections.Generic.Dictionary<string, string> MetadataField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string HostingUnitName {
            get {
                return this.HostingUnitNameField;
            }
            set {
                this.HostingUnitNameField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid HostingUnitUid {
            get {
                return this.HostingUnitUidField;
            }
            set {
                this.HostingUnitUidField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ImageDefinitionName {
            get {
                return this.ImageDefinitionNameField;
            }
            set {
                this.ImageDefinitionNameField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ImageVersionNumber {
            get {
                return this.ImageVersionNumberField;
            }
            set {
                this.ImageVersionNumberField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid ImageVersionUid {
            get {
                return this.ImageVersionUidField;
            }
            set {
                this.ImageVersionUidField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MasterImage {
            get {
                return this.MasterImageField;
            }
            set {
                this.MasterImageField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MasterImageHostingUnitName {
            get {
                return this.MasterImageHostingUnitNameField;
            }
            set {
                this.MasterImageHostingUnitNameField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.Dictionary<string, string> Metadata {
            get {
                return this.MetadataField;
            }
            set {
                this.MetadataField = value;
            }
        }
    }
}
