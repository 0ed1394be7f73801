namespace Obrotro.MachineCreation.Sdk
{
    using Obrotro.Fma.Sdk.CommonCmdlets;
    using System;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Runtime.Serialization;
    
    /// <summary>
    /// Represents the status of a virtual machine being created.
    /// </summary>
    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name="VirtualMachineCreation", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.MachineCreation.Definitions" +
        "")]
    public class VirtualMachineCreation : Obrotro.Fma.Sdk.CommonCmdlets.ITimeConvertible
    {
        
        private string ADAccountNameField;
        
        private string ADAccountSidField;
        
        private string DomainField;
        
        private string OperationEventRecordIdField;
        
        private string StatusField;
        
        private string StatusAdditionalInformationField;
        
        private string VMIdField;
        
        private string VMNameField;
        
        private ExceptionSurrogate[] DiagnosticInformationField;

        public Boolean ToLocalTime()
        {
            return false;
        }
        #region Properties
        /// <summary>
        /// The AD identity name of the created virtual machine.
        /// </summary>
        [DataMemberAttribute()]
        public string ADAccountName
        {
            get
            {
                return this.ADAccountNameField;
            }
            set
            {
                this.ADAccountNameField = value;
            }
        }
        
        /// <summary>
        /// The AD identity SID of the created virtual machine.
        /// </summary>
        [DataMemberAttribute()]
        public string ADAccountSid
        {
            get
            {
                return this.ADAccountSidField;
            }
            set
            {
                this.ADAccountSidField = value;
            }
        }
        
        /// <summary>
        /// The domain name in reference as specified by a caller via LDAPPath in provisioning scheme.
        /// </summary>
        [DataMemberAttribute()]
        public string Domain
        {
            get
            {
                return this.DomainField;
            }
            set
            {
                this.DomainField = value;
            }
        }
        
        /// <summary>
        /// A string identifier that corresponds to operation event logging, if done.
        /// </summary>
        [DataMemberAttribute()]
        public string OperationEventRecordId
        {
            get
            {
                return this.OperationEventRecordIdField;
            }
            set
            {
                this.OperationEventRecordIdField = value;
            }
        }
        
        /// <summary>
        /// Current status of the operation to create the actual virtual machine.
        /// </summary>
        [DataMemberAttribute()]
        public string Status
        {
            get
            {
                return this.StatusField;
            }
            set
            {
                this.StatusField = value;
            }
        }
        
        /// <summary>
        /// Additional information provided when the status indicates a failure.
        /// </summary>
        [DataMemberAttribute()]
        public string StatusAdditionalInformation
        {
            get
            {
                return this.StatusAdditionalInformationField;
            }
            set
            {
                this.StatusAdditionalInformationField = value;
            }
        }
        
        /// <summary>
        /// The actual external identifier, if any, of the created virtual machine.
        /// </summary>
        [DataMemberAttribute()]
        public string VMId
        {
            get
            {
                return this.VMIdField;
            }
            set
            {
                this.VMIdField = value;
            }
        }
        
        /// <summary>
        /// The actual name of the created virtual machine.
        /// </summary>
        [DataMemberAttribute()]
        public string VMName
        {
            get
            {
                return this.VMNameField;
            }
            set
            {
                this.VMNameField = value;
            }
        }
        
        /// <summary>
        /// Details when exceptions occur.
        /// </summary>
        [DataMemberAttribute(Order=8)]
        public ExceptionSurrogate[] DiagnosticInformation
        {
            get
            {
                return this.DiagnosticInformationField;
            }
            set
            {
                this.DiagnosticInformationField = value;
            }
        }
        #endregion
    }
}
