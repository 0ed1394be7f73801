namespace Obrotro.Configuration.Sdk
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ZonedService", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.Configuration.DataModel")]
    public partial class ZonedService : Obrotro.Fma.Sdk.CommonCmdlets.Service
    {
        
        private string ZoneNameField;
        
        private System.Guid ZoneUidField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ZoneName
        {
            get
            {
                return this.ZoneNameField;
            }
            set
            {
                this.ZoneNameField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid ZoneUid
        {
            get
            {
                return this.ZoneUidField;
            }
            set
            {
                this.ZoneUidField = value;
            }
        }
    }
}
