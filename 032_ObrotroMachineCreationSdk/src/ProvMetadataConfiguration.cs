namespace Obrotro.MachineCreation.Sdk {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ProvMetadataConfiguration", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.MachineCreation.Definitions")]
    public partial class ProvMetadataConfiguration {
        
        private string PluginTypeField;
        
        private string ConfigurationNameField;
        
        private string ConfigurationValueField;
        
        private bool ObrotroDefinedField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PluginType {
            get {
                return this.PluginTypeField;
            }
            set {
                this.PluginTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public string ConfigurationName {
            get {
                return this.ConfigurationNameField;
            }
            set {
                this.ConfigurationNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public string ConfigurationValue {
            get {
                return this.ConfigurationValueField;
            }
            set {
                this.ConfigurationValueField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public bool ObrotroDefined {
            get {
                return this.ObrotroDefinedField;
            }
            set {
                this.ObrotroDefinedField = value;
            }
        }
    }
}
