namespace Obrotro.Configuration.Sdk {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ServiceGroup", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.Configuration.DataModel")]
    public partial class ServiceGroup {
        
        private Obrotro.Fma.Sdk.CommonCmdlets.Metadata[] MetadataField;
        
        private System.Collections.Generic.Dictionary<string, string> MetadataMapField;
        
        private string ServiceGroupNameField;
        
        private System.Guid ServiceGroupUidField;
        
        private string ServiceTypeField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Obrotro.Fma.Sdk.CommonCmdlets.Metadata[] Metadata {
            get {
                return this.MetadataField;
            }
            set {
                this.MetadataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.Dictionary<string, string> MetadataMap {
            get {
                return this.MetadataMapField;
            }
            set {
                this.MetadataMapField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ServiceGroupName {
            get {
                return this.ServiceGroupNameField;
            }
            set {
                this.ServiceGroupNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid ServiceGroupUid {
            get {
                return this.ServiceGroupUidField;
            }
            set {
                this.ServiceGroupUidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ServiceType {
            get {
                return this.ServiceTypeField;
            }
            set {
                this.ServiceTypeField = value;
            }
        }
    }
}
