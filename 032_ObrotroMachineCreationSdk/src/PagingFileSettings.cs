namespace Obrotro.MachineCreation.Sdk {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="PagingFileSetting", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.MachineCreation.Definitions")]
    public partial class PagingFileSetting {
        
        private int InitialSizeInMbField;
        
        private bool IsSystemManagedField;
        
        private int MaxSizeInMbField;
        
        private string PathField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int InitialSizeInMb {
            get {
                return this.InitialSizeInMbField;
            }
            set {
                this.InitialSizeInMbField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsSystemManaged {
            get {
                return this.IsSystemManagedField;
            }
            set {
                this.IsSystemManagedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int MaxSizeInMb {
            get {
                return this.MaxSizeInMbField;
            }
            set {
                this.MaxSizeInMbField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Path {
            get {
                return this.PathField;
            }
            set {
                this.PathField = value;
            }
        }
    }
}
