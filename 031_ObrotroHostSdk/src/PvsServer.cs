namespace Obrotro.Host.Sdk
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PvsServer", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.Host.DataModel")]
    public class PvsServer
    {
        private int FirstPortField;
        private string IPField;
        private int LastPortField;
        private string SSLThumbprintField;
        private string ServerAddressField;
        private System.Nullable<System.Guid> ServerIdField;
        private string ServerNameField;
        private System.Nullable<System.Guid> SiteIdField;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public int FirstPort
        {
            get
            {
                return this.FirstPortField;
            }
            set
            {
                this.FirstPortField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string IP
        {
            get
            {
                return this.IPField;
            }
            set
            {
                this.IPField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public int LastPort
        {
            get
            {
                return this.LastPortField;
            }
            set
            {
                this.LastPortField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string SSLThumbprint
        {
            get
            {
                return this.SSLThumbprintField;
            }
            set
            {
                this.SSLThumbprintField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string ServerAddress
        {
            get
            {
                return this.ServerAddressField;
            }
            set
            {
                this.ServerAddressField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Nullable<System.Guid> ServerId
        {
            get
            {
                return this.ServerIdField;
            }
            set
            {
                this.ServerIdField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string ServerName
        {
            get
            {
                return this.ServerNameField;
            }
            set
            {
                this.ServerNameField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Nullable<System.Guid> SiteId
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
    }
}
