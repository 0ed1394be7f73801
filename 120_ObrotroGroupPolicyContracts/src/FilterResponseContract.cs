/*
 * Returns a filter with its identifier, display name, explanation, synopsis, value and flags,
 * repeating the request's fields and adding descriptive text.
 */
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.Contracts
{
    [DataContract]
    public class FilterResponseContract
    {
        [DataMember]
        public string FilterType { get; set; }
        [DataMember]
        public string Identifier { get; set; }
        [DataMember]
        public string DisplayName { get; set; }
        /// <summary>
        /// IsSingleton and IsUserFilter are plain bools, while IsAllowed and IsEnabled are nullable
        /// and can be null in a response.
        /// </summary>
        [DataMember]
        public bool IsSingleton { get; set; }
        [DataMember]
        public string Explanation { get; set; }
        [DataMember]
        public string Synopsis { get; set; }
        [DataMember]
        public bool IsUserFilter { get; set; }
        [DataMember]
        public bool? IsAllowed { get; set; }
        [DataMember]
        public bool? IsEnabled { get; set; }
        [DataMember]
        public string FilterValue { get; set; }
    }
}
