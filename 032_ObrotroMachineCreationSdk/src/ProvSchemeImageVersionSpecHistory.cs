using System.Runtime.Serialization;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.MachineCreation.Sdk
{
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "ProvSchemeImageVersionSpecHistory", Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.MachineCreation.Definitions")]
    public class ProvSchemeImageVersionSpecHistory : ITimeConvertible
    {
        private System.DateTime DateField;
        private string ImageDefinitionNameField;
        private string ImageNoteField;
        private int ImageVersionNumberField;
        private System.Guid ImageVersionSpecHistoryUidField;
        private string ImageVersionSpecStatusField;
        private System.Guid ImageVersionSpecUidField;
        private System.Guid ImageVersionUidField;
        private bool IsCurrentField;
        private string ProvisioningSchemeNameField;
        private System.Guid ProvisioningSchemeUidField;

        [DataMember]public System.DateTime Date {get{return this.DateField;}set{this.DateField = value;}}
        [DataMember]public string ImageDefinitionName {
            get {
                return this.ImageDefinitionNameField;
            }
            set {
                this.ImageDefinitionNameField = value;
            }
        }
        [DataMember]public string ImageNote {get{return this.ImageNoteField;}set{this.ImageNoteField = value;}}
        [DataMember]public int ImageVersionNumber {
            get {
                return this.ImageVersionNumberField;
            }
            set {
                this.ImageVersionNumberField = value;
            }
        }
        [DataMember]public System.Guid ImageVersionSpecHistoryUid {
            get {
                return this.ImageVersionSpecHistoryUidField;
            }
            set {
                this.ImageVersionSpecHistoryUidField = value;
            }
        }
        [DataMember]public string ImageVersionSpecStatus {
            get {
                return this.ImageVersionSpecStatusField;
            }
            set {
                this.ImageVersionSpecStatusField = value;
            }
        }
        [DataMember]public System.Guid ImageVersionSpecUid {
            get {
                return this.ImageVersionSpecUidField;
            }
            set {
                this.ImageVersionSpecUidField = value;
            }
        }
        [DataMember]public System.Guid ImageVersionUid {
            get {
                return this.ImageVersionUidField;
            }
            set {
                this.ImageVersionUidField = value;
            }
        }
        [DataMember]public bool IsCurrent {
            get {
                return this.IsCurrentField;
            }
            set {
                this.IsCurrentField = value;
            }
        }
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
        public bool ToLocalTime() {this.Date = this.Date.ToLocalTime(); return true; }

    }
}
