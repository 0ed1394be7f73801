/*
 * Carries a template's name, description and settings, with a ForceWrite flag that is a plain bool
 * and so reads false when omitted.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Obrotro.GroupPolicy.Contracts
{
    [DataContract]
    public class TemplateRequestContract
    {
        [DataMember]
        public string TemplateName { get; set; }
        [DataMember]
        public string Description { get; set; }
        [DataMember]
        public IEnumerable<SettingRequestContract> Settings { get; set; }
        [DataMember]
        public bool ForceWrite { get; set; }
    }
}
