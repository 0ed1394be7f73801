/*
 * Carries a policy's name, description, enabled flag, priority, settings and filters in a request.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ComponentModel;

namespace Obrotro.GroupPolicy.Contracts
{
    [DataContract]
    public class PolicyRequestContract
    {
        [DataMember]
        public string PolicyName { get; set; }
        [DataMember]
        [DefaultValue(false)]
        public bool? IsEnabled { get; set; }
        [DataMember]
        public string Description { get; set; }
        /// <summary>
        /// Priority is nullable, so a request can leave it null, while
        /// PolicyResponseContract.Priority is a plain int; DefaultValue on IsEnabled assigns
        /// nothing.
        /// </summary>
        [DataMember]
        public int? Priority { get; set; }
        [DataMember]
        public IEnumerable<SettingRequestContract> Settings { get; set; }
        [DataMember]
        public IEnumerable<FilterRequestContract> Filters { get; set; }
    }
}
