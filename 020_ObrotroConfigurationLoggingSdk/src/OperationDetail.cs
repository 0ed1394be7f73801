namespace Obrotro.ConfigurationLogging.Sdk {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="OperationDetail", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.ConfigurationLogging" +
        ".Definitions")]
    public class OperationDetail : object {
        
        private string AddValueField;
        
        private System.Nullable<System.DateTime> EndTimeField;
        
        private string IdField;
        
        private bool IsAdditionField;
        
        private System.Nullable<bool> IsSuccessfulField;
        
        private string NewValueField;
        
        private OperationDetailType OperationDetailTypeField;
        
        private string PreviousValueField;
        
        private string PropertyNameField;
        
        private string RemoveValueField;
        
        private Resolvable ResolvableTargetField;
        
        private System.DateTime StartTimeField;
        
        private string TargetObjectNameField;

        private string TargetObjectTypeField;
        
        private string TargetObjectUidField;
        
        private string TextField;

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AddValue
        {
            get
            {
                return this.AddValueField;
            }
            set
            {
                this.AddValueField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> EndTime {
            get {
                return this.EndTimeField;
            }
            set {
                this.EndTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Id {
            get {
                return this.IdField;
            }
            set {
                this.IdField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsAddition {
            get {
                return this.IsAdditionField;
            }
            set {
                this.IsAdditionField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> IsSuccessful {
            get {
                return this.IsSuccessfulField;
            }
            set {
                this.IsSuccessfulField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NewValue {
            get {
                return this.NewValueField;
            }
            set {
                this.NewValueField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public OperationDetailType OperationDetailType {
            get {
                return this.OperationDetailTypeField;
            }
            set {
                this.OperationDetailTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PreviousValue {
            get {
                return this.PreviousValueField;
            }
            set {
                this.PreviousValueField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PropertyName {
            get {
                return this.PropertyNameField;
            }
            set {
                this.PropertyNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RemoveValue {
            get {
                return this.RemoveValueField;
            }
            set {
                this.RemoveValueField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Resolvable ResolvableTarget {
            get {
                return this.ResolvableTargetField;
            }
            set {
                this.ResolvableTargetField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime StartTime {
            get {
                return this.StartTimeField;
            }
            set {
                this.StartTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TargetObjectName {
            get {
                return this.TargetObjectNameField;
            }
            set {
                this.TargetObjectNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TargetObjectType {
            get {
                return this.TargetObjectTypeField;
            }
            set {
                this.TargetObjectTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TargetObjectUid {
            get {
                return this.TargetObjectUidField;
            }
            set {
                this.TargetObjectUidField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Text {
            get {
                return this.TextField;
            }
            set {
                this.TextField = value;
            }
        }
    }
}
