namespace Obrotro.Host.Sdk
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="VolumeServiceConfiguration", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.Host.DataModel")]
    public class VolumeServiceConfiguration
    {
        private System.Collections.Generic.Dictionary<string, string> BaseLinuxTemplateIdField;
        private string ConnectionTypeField;
        private string VolumeServiceConfigurationNameField;
        private System.Guid VolumeServiceConfigurationUidField;
        private System.Uri VolumeWorkerPackageUriField;

        public override string ToString()
        {
            return this.VolumeServiceConfigurationName+"["+this.ConnectionType+"]";
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Collections.Generic.Dictionary<string, string> BaseLinuxTemplateId
        {
            get
            {
                return this.BaseLinuxTemplateIdField;
            }
            set
            {
                this.BaseLinuxTemplateIdField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string ConnectionType
        {
            get
            {
                return this.ConnectionTypeField;
            }
            set
            {
                this.ConnectionTypeField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string VolumeServiceConfigurationName
        {
            get
            {
                return this.VolumeServiceConfigurationNameField;
            }
            set
            {
                this.VolumeServiceConfigurationNameField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Guid VolumeServiceConfigurationUid
        {
            get
            {
                return this.VolumeServiceConfigurationUidField;
            }
            set
            {
                this.VolumeServiceConfigurationUidField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Uri VolumeWorkerPackageUri
        {
            get
            {
                return this.VolumeWorkerPackageUriField;
            }
            set
            {
                this.VolumeWorkerPackageUriField = value;
            }
        }
    }
}
