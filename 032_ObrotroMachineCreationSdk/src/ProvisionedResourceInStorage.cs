namespace Obrotro.MachineCreation.Sdk
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ProvisionedResourceInStorage", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.MachineCreation.Definitions")]
    public partial class ProvisionedResourceInStorage : object
    {
        
        private string OSStorageIdField;
        
        private string OSStoragePathField;
        
        private bool OSStorageSupersededField;
        
        private string[] BaseDiskIdField;

        private int MachineCountField;

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OSStorageId
        {
            get
            {
                return this.OSStorageIdField;
            }
            set
            {
                this.OSStorageIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OSStoragePath
        {
            get
            {
                return this.OSStoragePathField;
            }
            set
            {
                this.OSStoragePathField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool OSStorageSuperseded
        {
            get
            {
                return this.OSStorageSupersededField;
            }
            set
            {
                this.OSStorageSupersededField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public string[] BaseDiskId
        {
            get
            {
                return this.BaseDiskIdField;
            }
            set
            {
                this.BaseDiskIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public int MachineCount
        {
            get
            {
                return this.MachineCountField;
            }
            set
            {
                this.MachineCountField = value;
            }
        }
    }
}
