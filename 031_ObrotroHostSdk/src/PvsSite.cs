namespace Obrotro.Host.Sdk
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PvsSite", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.Host.DataModel")]
    public class PvsSite
    {
        private System.Guid FarmIdField;
        private string FarmNameField;
        private System.Nullable<System.DateTime> LastUpdatedField;
        private System.Guid ResourceLocationField;
        private System.Guid SiteIdField;
        private string SiteNameField;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Guid FarmId
        {
            get
            {
                return this.FarmIdField;
            }
            set
            {
                this.FarmIdField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string FarmName
        {
            get
            {
                return this.FarmNameField;
            }
            set
            {
                this.FarmNameField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Nullable<System.DateTime> LastUpdated
        {
            get
            {
                return this.LastUpdatedField;
            }
            set
            {
                this.LastUpdatedField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Guid ResourceLocation
        {
            get
            {
                return this.ResourceLocationField;
            }
            set
            {
                this.ResourceLocationField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Guid SiteId
        {
            get
            {
                return this.SiteIdField;
            }
            set
            {
                this.SiteIdField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string SiteName
        {
            get
            {
                return this.SiteNameField;
            }
            set
            {
                this.SiteNameField = value;
            }
        }
    }
}
