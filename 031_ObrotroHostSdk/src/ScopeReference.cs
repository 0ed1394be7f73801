namespace Obrotro.Host.Sdk
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ScopeReference", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.Fma.Sdk.ServiceCore")]
    public class ScopeReference
    {
        private System.Guid ScopeIdField;
        private string ScopeNameField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid ScopeId
        {
            get
            {
                return this.ScopeIdField;
            }
            set
            {
                this.ScopeIdField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ScopeName
        {
            get
            {
                return this.ScopeNameField;
            }
            set
            {
                this.ScopeNameField = value;
            }
        }
    }
}
