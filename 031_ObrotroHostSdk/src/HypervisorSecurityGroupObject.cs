namespace Obrotro.Host.Sdk
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="HypervisorSecurityGroupObject", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.Host.DataModel")]
    public class HypervisorSecurityGroupObject : HypervisorObject
    {
        private string DescriptionField;
        private HypervisorSecurityGroupRule[] EgressRulesField;
        private HypervisorSecurityGroupRule[] IngressRulesField;
        private string VpcIdField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description
        {
            get
            {
                return this.DescriptionField;
            }
            set
            {
                this.DescriptionField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public HypervisorSecurityGroupRule[] EgressRules
        {
            get
            {
                return this.EgressRulesField;
            }
            set
            {
                this.EgressRulesField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public HypervisorSecurityGroupRule[] IngressRules
        {
            get
            {
                return this.IngressRulesField;
            }
            set
            {
                this.IngressRulesField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string VpcId
        {
            get
            {
                return this.VpcIdField;
            }
            set
            {
                this.VpcIdField = value;
            }
        }
    }
}
