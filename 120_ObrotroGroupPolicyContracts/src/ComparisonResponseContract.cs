/*
 * Holds a comparison: the compared Targets as strings, one ComparisonRowContract per row in
 * Result, and a WithDefaults flag.
 */
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.Contracts
{
    [DataContract]
    public class ComparisonResponseContract
    {
        [DataMember]
        public string[] Targets { get; set; }
        [DataMember]
        public ComparisonRowContract[] Result { get; set; }
        [DataMember]
        public bool WithDefaults { get; set; }
    }
}
