namespace Obrotro.MachineCreation.Sdk
{
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Runtime.Serialization;

    /// <summary>
    /// Represents a warning in provision scheme.
    /// </summary>
    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name="ProvSchemeWarning", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.MachineCreation.DataModel")]
    public class ProvSchemeWarning
    {
        
        private System.Collections.Generic.Dictionary<string, string> WarningDataField;
        
        private ProvSchemeWarningType WarningIdField;

        private string WarningMessageField;
        
        #region Properties
        /// <summary>
        /// Warning data that uniquely identify the scheme.
        /// </summary>
        [DataMemberAttribute()]
        public System.Collections.Generic.Dictionary<string, string> WarningData
        {
            get
            {
                return this.WarningDataField;
            }
            set
            {
                this.WarningDataField = value;
            }
        }
        
        /// <summary>
        /// Warning ID.
        /// </summary>
        [DataMemberAttribute()]
        public ProvSchemeWarningType WarningId
        {
            get
            {
                return this.WarningIdField;
            }
            set
            {
                this.WarningIdField = value;
            }
        }

        /// <summary>
        /// Warning message.
        /// </summary>
        [DataMemberAttribute()]
        public string WarningMessage
        {
            get
            {
                return this.WarningMessageField;
            }
            set
            {
                this.WarningMessageField = value;
            }
        }
        #endregion
    }
}
