/*
 * Returns a policy with its name, priority and description, its enabled, unfiltered and read-only
 * flags, its settings as name and value pairs, and its filters.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.Contracts
{
    [DataContract]
    public class PolicyResponseContract
    {
        [DataMember]
        public string PolicyName { get; set; }
        [DataMember]
        public int Priority { get; set; }
        [DataMember]
        public bool IsEnabled { get; set; }
        [DataMember]
        public string Description { get; set; }
        [DataMember]
        public bool IsUnfiltered { get; set; }
        /// <summary>
        /// Marked DataMember, so IsReadOnly is serialized and keeps its value after
        /// deserialization.
        /// </summary>
        [DataMember]
        public bool IsReadOnly { get; set; }
        /// <summary>
        /// Settings and Filters hold SettingResponseContract and FilterResponseContract items, not
        /// the request's SettingRequestContract and FilterRequestContract types.
        /// </summary>
        [DataMember]
        public IEnumerable<SettingResponseContract> Settings { get; set; }
        [DataMember]
        public IEnumerable<FilterResponseContract> Filters { get; set; }
    }
}
