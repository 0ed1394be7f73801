namespace Obrotro.Host.Sdk
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="HypervisorTemplateObject", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.Host.DataModel")]
    public class HypervisorTemplateObject : HypervisorObject
    {
        private string DescriptionField;
        private bool HasPersistentRootVolumeField;
        private bool IsWindowsTemplateField;
        private string OwnerField;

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
        public bool HasPersistentRootVolume
        {
            get
            {
                return this.HasPersistentRootVolumeField;
            }
            set
            {
                this.HasPersistentRootVolumeField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsWindowsTemplate
        {
            get
            {
                return this.IsWindowsTemplateField;
            }
            set
            {
                this.IsWindowsTemplateField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Owner
        {
            get
            {
                return this.OwnerField;
            }
            set
            {
                this.OwnerField = value;
            }
        }
    }
}
