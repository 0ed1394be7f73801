namespace Obrotro.MachineCreation.Sdk
{
    using System;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ImageInstance", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.MachineCreation.Definitions")]
    public class ImageInstance
    {
        
        private bool HasForgottenVMsField;
        
        private System.Guid HostingUnitUidField;
        
        private System.Guid ImageVersionSpecUidField;
        
        private string OsDiskIdField;
        
        private System.Guid PreparedImageInstanceUidField;
        
        private string StorageIdField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid HostingUnitUid
        {
            get
            {
                return this.HostingUnitUidField;
            }
            set
            {
                this.HostingUnitUidField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid ImageVersionSpecUid
        {
            get
            {
                return this.ImageVersionSpecUidField;
            }
            set
            {
                this.ImageVersionSpecUidField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OsDiskId
        {
            get
            {
                return this.OsDiskIdField;
            }
            set
            {
                this.OsDiskIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid PreparedImageInstanceUid
        {
            get
            {
                return this.PreparedImageInstanceUidField;
            }
            set
            {
                this.PreparedImageInstanceUidField = value;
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
        
        /// <summary>
        /// Implementation to provide natural language ToString support
        /// </summary>
        /// <returns>
        /// A string formatted in a natural language, suitable for displaying as UI output to
        /// humans.
        /// </returns>
        public override string ToString()
        {
            return $"{PreparedImageInstanceUid}";
        }
    }
}
