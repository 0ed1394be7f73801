namespace Obrotro.ConfigurationLogging.Sdk {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="LowLevelOperation", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.ConfigurationLogging" +
        ".Definitions")]
    public class LowLevelOperation : object {
        
        private int AdminLevelField;
        
        private string AdminMachineIPField;
        
        private OperationDetail[] DetailsField;
        
        private System.Nullable<System.DateTime> EndTimeField;
        
        private System.Guid HighLevelOperationIdField;
        
        private System.Guid IdField;
        
        private System.Nullable<bool> IsSuccessfulField;
        
        private OperationType OperationTypeField;
        
        private System.Collections.Generic.Dictionary<string, string> ParametersField;
        
        private string SourceField;
        
        private string SourceSdkField;
        
        private System.DateTime StartTimeField;
        
        private string[] TargetTypesField;
        
        private string TextField;
        
        private string UserField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int AdminLevel {
            get {
                return this.AdminLevelField;
            }
            set {
                this.AdminLevelField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AdminMachineIP {
            get {
                return this.AdminMachineIPField;
            }
            set {
                this.AdminMachineIPField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public OperationDetail[] Details {
            get {
                return this.DetailsField;
            }
            set {
                this.DetailsField = value;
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
        public System.Guid HighLevelOperationId {
            get {
                return this.HighLevelOperationIdField;
            }
            set {
                this.HighLevelOperationIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid Id {
            get {
                return this.IdField;
            }
            set {
                this.IdField = value;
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
        public OperationType OperationType {
            get {
                return this.OperationTypeField;
            }
            set {
                this.OperationTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.Dictionary<string, string> Parameters {
            get {
                return this.ParametersField;
            }
            set {
                this.ParametersField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Source {
            get {
                return this.SourceField;
            }
            set {
                this.SourceField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SourceSdk {
            get {
                return this.SourceSdkField;
            }
            set {
                this.SourceSdkField = value;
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
        public string[] TargetTypes {
            get {
                return this.TargetTypesField;
            }
            set {
                this.TargetTypesField = value;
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
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string User {
            get {
                return this.UserField;
            }
            set {
                this.UserField = value;
            }
        }
    }
}
