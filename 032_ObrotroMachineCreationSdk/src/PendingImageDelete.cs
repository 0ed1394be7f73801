using System.Runtime.Serialization;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.MachineCreation.Sdk
{
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "PendingImageDelete", Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.MachineCreation.Definitions")]
    public class PendingImageDelete : ITimeConvertible
    {
        private int DeleteRetryCountField;
        private System.Guid HostingUnitUidField;
        private int IdField;
        private string ImageIdField;
        private bool InProgressField;
        private string PendingStateField;
        private string ReasonField;
        private string StorageIdField;
        private System.DateTime TimeAddedField;

        [DataMember]public int DeleteRetryCount {
            get {
                return this.DeleteRetryCountField;
            }
            set {
                this.DeleteRetryCountField = value;
            }
        }
        [DataMember]public System.Guid HostingUnitUid {
            get {
                return this.HostingUnitUidField;
            }
            set {
                this.HostingUnitUidField = value;
            }
        }
        [DataMember]public int Id {get{return this.IdField;}set{this.IdField = value;}}
        [DataMember]public string ImageId {get{return this.ImageIdField;}set{this.ImageIdField = value;}}
        [DataMember]public bool InProgress {
            get {
                return this.InProgressField;
            }
            set {
                this.InProgressField = value;
            }
        }
        [DataMember]public string PendingState {
            get {
                return this.PendingStateField;
            }
            set {
                this.PendingStateField = value;
            }
        }
        [DataMember]public string Reason {get{return this.ReasonField;}set{this.ReasonField = value;}}
        [DataMember]public string StorageId {get{return this.StorageIdField;}set{this.StorageIdField = value;}}
        [DataMember]public System.DateTime TimeAdded {get{return this.TimeAddedField;}set{this.TimeAddedField = value;}}
        public bool ToLocalTime() { TimeAdded = TimeAdded.ToLocalTime(); return true; }

    }
}
