using System.Runtime.Serialization;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.MachineCreation.Sdk
{
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "ProvWarning", Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.MachineCreation.Definitions")]
    public class ProvWarning : ITimeConvertible
    {
        private string ProvisioningSchemeNameField;
        private System.Guid ProvisioningSchemeUidField;
        private int WarningIdField;
        private string WarningMessageField;
        private System.DateTime WarningReportingDateTimeField;
        private string RecommendedActionField;
        private string AdditionalDataField;
        private string WarningStateTypeField;
        private string OperationNameField;

        [DataMember]public string ProvisioningSchemeName {
            get {
                return this.ProvisioningSchemeNameField;
            }
            set {
                this.ProvisioningSchemeNameField = value;
            }
        }
        [DataMember]public System.Guid ProvisioningSchemeUid {
            get {
                return this.ProvisioningSchemeUidField;
            }
            set {
                this.ProvisioningSchemeUidField = value;
            }
        }
        [DataMember]public int WarningId {get{return this.WarningIdField;}set{this.WarningIdField = value;}}
        [DataMember]public string WarningMessage {
            get {
                return this.WarningMessageField;
            }
            set {
                this.WarningMessageField = value;
            }
        }
        [DataMember]public System.DateTime WarningReportingDateTime {
            get {
                return this.WarningReportingDateTimeField;
            }
            set {
                this.WarningReportingDateTimeField = value;
            }
        }
        [DataMember(Order=5)]public string RecommendedAction {
            get {
                return this.RecommendedActionField;
            }
            set {
                this.RecommendedActionField = value;
            }
        }
        [DataMember(Order=6)]public string AdditionalData {
            get {
                return this.AdditionalDataField;
            }
            set {
                this.AdditionalDataField = value;
            }
        }
        [DataMember(Order=7)]public string WarningStateType {
            get {
                return this.WarningStateTypeField;
            }
            set {
                this.WarningStateTypeField = value;
            }
        }
        [DataMember(Order=8)]public string OperationName {
            get {
                return this.OperationNameField;
            }
            set {
                this.OperationNameField = value;
            }
        }
        public bool ToLocalTime() {return true; }

    }
}
