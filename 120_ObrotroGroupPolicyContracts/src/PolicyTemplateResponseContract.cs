/*
 * Returns policies and templates together: two of the four sequences that AllResponseContract
 * carries.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.Contracts
{
    [DataContract]
    public class PolicyTemplateResponseContract
    {
        [DataMember]
        public IEnumerable<PolicyResponseContract> Policies { get; set; }
        [DataMember]
        public IEnumerable<TemplateResponseContract> Templates { get; set; }
    }
}
