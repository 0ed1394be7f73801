/*
 * Carries a filter's type, name and value in a request, together with its allow and enabled flags.
 */
using System.Runtime.Serialization;
using System.ComponentModel;

namespace Obrotro.GroupPolicy.Contracts
{
    [DataContract]
    public class FilterRequestContract
    {
        [DataMember]
        public string FilterType { get; set; }
        [DataMember]
        public string FilterName { get; set; }
        /// <summary>
        /// DefaultValue assigns nothing, so an IsAllowed or IsEnabled that is never set stays null
        /// rather than false.
        /// </summary>
        [DataMember]
        [DefaultValue(false)]
        public bool? IsAllowed { get; set; }
        [DataMember]
        [DefaultValue(false)]
        public bool? IsEnabled { get; set; }
        [DataMember]
        public string FilterValue { get; set; }
    }
}
