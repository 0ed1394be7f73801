/*
 * Wraps one ModelingResultContract with the name, user and machine strings of the modeling run it
 * belongs to.
 */
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.Contracts
{
    [DataContract]
    public class ModelingResponseContract
    {
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string User { get; set; }
        [DataMember]
        public string Machine { get; set; }
        [DataMember]
        public ModelingResultContract Result { get; set; }
    }
}
