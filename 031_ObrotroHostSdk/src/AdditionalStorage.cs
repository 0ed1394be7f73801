namespace Obrotro.Host.Sdk
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AdditionalStorage", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.Host.DataModel")]
    public class AdditionalStorage
    {
        private string DescriptionField;
        private string NameField;
        private Storage[] StorageLocationsField;
        private int StorageTypeUidField;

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
        public string Name
        {
            get
            {
                return this.NameField;
            }
            set
            {
                this.NameField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Storage[] StorageLocations
        {
            get
            {
                return this.StorageLocationsField;
            }
            set
            {
                this.StorageLocationsField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int StorageTypeUid
        {
            get
            {
                return this.StorageTypeUidField;
            }
            set
            {
                this.StorageTypeUidField = value;
            }
        }
    }
}
