using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using CommonCmdlets = Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.Storefront.Sdk
{
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "Task", Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.Storefront.DataModel")]
    public class Task
    {
        private uint ActiveElapsedTimeField;
        private string CurrentOperationField;
        private System.Nullable<System.DateTime> DateFinishedField;
        private System.Nullable<System.DateTime> DateStartedField;
        private System.DateTime LastUpdateTimeField;
        private System.Collections.Generic.Dictionary<string, string> MetadataMapField;
        private string StatusField;
        private System.Nullable<System.DateTime> TaskExpectedCompletionField;
        private System.Guid TaskIdField;
        private System.Nullable<double> TaskProgressField;
        private CommonCmdlets.TaskTerminatingError TerminatingErrorField;
        private string TypeField;
        
        [DataMember()]
        public uint ActiveElapsedTime
        {
            get
            {
                return this.ActiveElapsedTimeField;
            }
            set 
            {
                this.ActiveElapsedTimeField = value;
            }
        }
        
        [DataMember()]
        public string CurrentOperation
        {
            get
            {
                return this.CurrentOperationField;
            }
            set 
            {
                this.CurrentOperationField = value;
            }
        }
        
        [DataMember()]
        public Nullable<System.DateTime> DateFinished
        {
            get
            {
                return this.DateFinishedField;
            }
            set 
            {
                this.DateFinishedField = value;
            }
        }
        
        [DataMember()]
        public Nullable<System.DateTime> DateStarted
        {
            get
            {
                return this.DateStartedField;
            }
            set 
            {
                this.DateStartedField = value;
            }
        }
        
        [DataMember()]
        public System.DateTime LastUpdateTime
        {
            get
            {
                return this.LastUpdateTimeField;
            }
            set 
            {
                this.LastUpdateTimeField = value;
            }
        }
        
        [DataMember()]
        public Dictionary<string, string> MetadataMap
        {
            get
            {
                return this.MetadataMapField;
            }
            set 
            {
                this.MetadataMapField = value;
            }
        }
        
        [DataMember()]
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
        
        [DataMember()]
        public Nullable<System.DateTime> TaskExpectedCompletion
        {
            get
            {
                return this.TaskExpectedCompletionField;
            }
            set 
            {
                this.TaskExpectedCompletionField = value;
            }
        }
        
        [DataMember()]
        public System.Guid TaskId
        {
            get
            {
                return this.TaskIdField;
            }
            set 
            {
                this.TaskIdField = value;
            }
        }
        
        [DataMember()]
        public Nullable<double> TaskProgress
        {
            get
            {
                return this.TaskProgressField;
            }
            set 
            {
                this.TaskProgressField = value;
            }
        }
        
        [DataMember()]
        public CommonCmdlets.TaskTerminatingError TerminatingError
        {
            get
            {
                return this.TerminatingErrorField;
            }
            set 
            {
                this.TerminatingErrorField = value;
            }
        }
        
        [DataMember()]
        public string Type
        {
            get
            {
                return this.TypeField;
            }
            set 
            {
                this.TypeField = value;
            }
        }
    }
}
