using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.Serialization;

namespace Obrotro.Fma.Sdk.CommonCmdlets
{
    /// <summary>Implementation of a long-running service task.</summary>
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "Task", Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.Fma.Sdk.ServiceCore")]
    public class Task : ITimeConvertible
    {
        /// <summary>True if the task is still running.</summary>
        [DataMember]
        public bool Active { get; set; }

        /// <summary>Time the task was started.</summary>
        [DataMember]
        public DateTime DateStarted { get; set; }

        /// <summary>Extended properties of the task.</summary>
        [DataMember]
        public Dictionary<string, object> ExtendedProperties { get; set; }

        /// <summary>Host the task is running on.</summary>
        [DataMember]
        public string Host { get; set; }

        /// <summary>Metadata about this task.</summary>
        [DataMember]
        public Metadata[] Metadata { get; set; }

        /// <summary>Metadata about this task as a map.</summary>
        [DataMember]
        public Dictionary<string, string> MetadataMap { get; set; }

        /// <summary>Unique identifier for the task.</summary>
        [DataMember]
        public Guid TaskId { get; set; }

        /// <summary>Convert times to local time where possible.</summary>
        public bool ToLocalTime()
        {
            DateStarted = DateStarted.ToLocalTime();
            if (ExtendedProperties != null)
            {
                ExtendedProperties = ExtendedProperties.ToDictionary(kv => kv.Key, kv => TimeConversion.ToLocalTime(kv.Value).First());
            }
            return true;
        }

    }
}
