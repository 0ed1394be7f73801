namespace Obrotro.MachineCreation.Sdk {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="NewProvSchemeStorage", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.MachineCreation.Definitions")]
    public partial class NewProvSchemeStorage {
        
        private int ProgressField;
        
        private StorageStatus StatusField;
        
        private string StorageIdField;
        
        private string StorageNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Progress {
            get {
                return this.ProgressField;
            }
            set {
                this.ProgressField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public StorageStatus Status {
            get {
                return this.StatusField;
            }
            set {
                this.StatusField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StorageId {
            get {
                return this.StorageIdField;
            }
            set {
                this.StorageIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StorageName {
            get {
                return this.StorageNameField;
            }
            set {
                this.StorageNameField = value;
            }
        }
    }
}
