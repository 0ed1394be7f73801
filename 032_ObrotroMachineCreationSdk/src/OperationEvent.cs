using System.Runtime.Serialization;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.MachineCreation.Sdk
{
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "OperationEvent", Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.MachineCreation.Definitions")]
    public class OperationEvent : ITimeConvertible
    {
        private string EventAdditionalDataField;
        private string EventCategoryField;
        private System.DateTime EventDateTimeField;
        private string EventMessageField;
        private long EventRecordIdField;
        private string EventSeverityField;
        private string EventSourceField;
        private string EventStateField;
        private string LinkedObjectTypeField;
        private System.Guid LinkedObjectUidField;
        private string OperationNameField;
        private string OperationTargetNameField;
        private string OperationTargetTypeField;
        private string OperationTypeField;
        private string RecommendationField;

        [DataMember]public string EventAdditionalData {get{return this.EventAdditionalDataField;}set{this.EventAdditionalDataField = value;}}
        [DataMember]public string EventCategory {get{return this.EventCategoryField;}set{this.EventCategoryField = value;}}
        [DataMember]public System.DateTime EventDateTime {
            get {
                return this.EventDateTimeField;
            }
            set {
                this.EventDateTimeField = value;
            }
        }
        [DataMember]public string EventMessage {get{return this.EventMessageField;}set{this.EventMessageField = value;}}
        [DataMember]public long EventRecordId {get{return this.EventRecordIdField;}set{this.EventRecordIdField = value;}}
        [DataMember]public string EventSeverity {get{return this.EventSeverityField;}set{this.EventSeverityField = value;}}
        [DataMember]public string EventSource {get{return this.EventSourceField;}set{this.EventSourceField = value;}}
        [DataMember]public string EventState {get{return this.EventStateField;}set{this.EventStateField = value;}}
        [DataMember]public string LinkedObjectType {get{return this.LinkedObjectTypeField;}set{this.LinkedObjectTypeField = value;}}
        [DataMember]public System.Guid LinkedObjectUid {
            get {
                return this.LinkedObjectUidField;
            }
            set {
                this.LinkedObjectUidField = value;
            }
        }
        [DataMember]public string OperationName {get{return this.OperationNameField;}set{this.OperationNameField = value;}}
        [DataMember]public string OperationTargetName {
            get {
                return this.OperationTargetNameField;
            }
            set {
                this.OperationTargetNameField = value;
            }
        }
        [DataMember]public string OperationTargetType {
            get {
                return this.OperationTargetTypeField;
            }
            set {
                this.OperationTargetTypeField = value;
            }
        }
        [DataMember]public string OperationType {get{return this.OperationTypeField;}set{this.OperationTypeField = value;}}
        [DataMember]public string Recommendation {get{return this.RecommendationField;}set{this.RecommendationField = value;}}
        public bool ToLocalTime() { return true; }

    }
}
