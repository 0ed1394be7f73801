namespace Obrotro.MachineCreation.Sdk {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="RemoveProvImageVersionSpecParameters", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.MachineCreation.Definitions")]
    public class RemoveProvImageVersionSpecParameters {
        private System.Guid ImageVersionSpecUidField;
        private bool PurgeDbOnlyField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid ImageVersionSpecUid {
            get {
                return this.ImageVersionSpecUidField;
            }
            set {
                this.ImageVersionSpecUidField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool PurgeDbOnly {
            get {
                return this.PurgeDbOnlyField;
            }
            set {
                this.PurgeDbOnlyField = value;
            }
        }
    }
}
