namespace Obrotro.MachineCreation.Sdk
{
    using System.Collections.Generic;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ExceptionSurrogate", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.MachineCreation.Definitions")]
    public class ExceptionSurrogate
    {
        
        private string DetailsField;
        
        private string ExceptionTypeField;
        
        private ExceptionSurrogate InnerExceptionField;
        
        private string MessageField;
        
        private System.Collections.Generic.Dictionary<string, string> PropertiesField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Details
        {
            get
            {
                return this.DetailsField;
            }
            set
            {
                this.DetailsField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ExceptionType
        {
            get
            {
                return this.ExceptionTypeField;
            }
            set
            {
                this.ExceptionTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ExceptionSurrogate InnerException
        {
            get
            {
                return this.InnerExceptionField;
            }
            set
            {
                this.InnerExceptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Message
        {
            get
            {
                return this.MessageField;
            }
            set
            {
                this.MessageField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.Dictionary<string, string> Properties
        {
            get
            {
                return this.PropertiesField;
            }
            set
            {
                this.PropertiesField = value;
            }
        }

        public override bool Equals(object obj)
        {
            ExceptionSurrogate surrogate = obj as ExceptionSurrogate;
            return surrogate != null && surrogate.ExceptionType == this.ExceptionType && surrogate.Message == this.Message;
        }

        public override int GetHashCode()
        {
            return this.ExceptionType.GetHashCode() ^ this.Message.GetHashCode();
        }

        public override string ToString()
        {
            return this.ExceptionType + " : " + this.Message;
        }
    }

}
