namespace Obrotro.MachineCreation.Sdk
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ImportProvisioningSchemeParameters", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.MachineCreation.Definitions")]
    public partial class ImportProvisioningSchemeParameters : object
    {
        
        private string ImportDataField;

        private string[] ScopeField;

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ImportData
        {
            get
            {
                return this.ImportDataField;
            }
            set
            {
                this.ImportDataField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] Scope
        {
            get
            {
                return this.ScopeField;
            }
            set
            {
                this.ScopeField = value;
            }
        }
    }
}
