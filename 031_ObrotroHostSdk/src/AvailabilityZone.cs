namespace Obrotro.Host.Sdk
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AvailabilityZone", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.Host.DataModel")]
    public class AvailabilityZone
    {
        private string AvailabilityZoneIdField;
        private string AvailabilityZonePathField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AvailabilityZoneId
        {
            get
            {
                return this.AvailabilityZoneIdField;
            }
            set
            {
                this.AvailabilityZoneIdField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AvailabilityZonePath
        {
            get
            {
                return this.AvailabilityZonePathField;
            }
            set
            {
                this.AvailabilityZonePathField = value;
            }
        }
    }
}
