namespace Obrotro.MachineCreation.Sdk
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="NewVmParameters", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.MachineCreation.Definitions")]
    public partial class NewVmParameters : object
    {
        
        private string[] AdAccountField;
        
        private string[] AdAccountSidField;
        
        private bool AutoAssignVLANField;
        
        private int MachinesPerAssistantField;
        
        private int MaxAssistantsField;
        
        private NetworkMap[] NetworkMapsField;
        
        private string ProvSchemeNameField;
        
        private System.Guid ProvSchemeUidField;

        private string[] SecurityGroupsField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] AdAccount
        {
            get
            {
                return this.AdAccountField;
            }
            set
            {
                this.AdAccountField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] AdAccountSid
        {
            get
            {
                return this.AdAccountSidField;
            }
            set
            {
                this.AdAccountSidField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool AutoAssignVLAN
        {
            get
            {
                return this.AutoAssignVLANField;
            }
            set
            {
                this.AutoAssignVLANField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int MachinesPerAssistant
        {
            get
            {
                return this.MachinesPerAssistantField;
            }
            set
            {
                this.MachinesPerAssistantField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int MaxAssistants
        {
            get
            {
                return this.MaxAssistantsField;
            }
            set
            {
                this.MaxAssistantsField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public NetworkMap[] NetworkMaps
        {
            get
            {
                return this.NetworkMapsField;
            }
            set
            {
                this.NetworkMapsField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProvSchemeName
        {
            get
            {
                return this.ProvSchemeNameField;
            }
            set
            {
                this.ProvSchemeNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid ProvSchemeUid
        {
            get
            {
                return this.ProvSchemeUidField;
            }
            set
            {
                this.ProvSchemeUidField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] SecurityGroups
        {
            get
            {
                return this.SecurityGroupsField;
            }
            set
            {
                this.SecurityGroupsField = value;
            }
        }
    }
}
