using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace Obrotro.Fma.Sdk.CommonCmdlets
{
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "TaskTerminatingError", Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.Fma.Sdk.ServiceCore")]
    public class TaskTerminatingError : ITimeConvertible
    {
        [DataMember]
        public Dictionary<string, string> ErrorData { get; set; }

        [DataMember]
        public string ErrorId { get; set; }

        [DataMember]
        public string ErrorMessage { get; set; }

        [DataMember]
        public string Operation { get; set; }

        public override string ToString()
        {
            return ErrorMessage;
        }

        public bool ToLocalTime()
        {
            return false;
        }
    }
}
