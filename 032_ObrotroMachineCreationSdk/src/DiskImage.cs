namespace Obrotro.MachineCreation.Sdk
{
    using Obrotro.Fma.Sdk.CommonCmdlets;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DiskImage", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.MachineCreation.Definitions")]
    public class DiskImage
    {
        private string DiskIdField;
        
        private string StorageIdField;
        private bool HasForgottenVMsField;

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DiskId
        {
            get
            {
                return this.DiskIdField;
            }
            set
            {
                this.DiskIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StorageId
        {
            get
            {
                return this.StorageIdField;
            }
            set
            {
                this.StorageIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public bool HasForgottenVMs
        {
            get
            {
                return this.HasForgottenVMsField;
            }
            set
            {
                this.HasForgottenVMsField = value;
            }
        }

        public override string ToString()
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "DiskId {0} : StorageId {1}", 
                                       DiskIdField == null? string.Empty : DiskIdField, 
                                       StorageIdField == null ? string.Empty : StorageIdField);
        }
    }
}
