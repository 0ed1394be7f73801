/*
 * Returns a template's name, description, read-only flag and settings, each setting a
 * SettingResponseContract name and current value pair.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.Contracts
{
    [DataContract]
    public class TemplateResponseContract
    {
        [DataMember]
        public string TemplateName { get; set; }
        [DataMember]
        public bool IsReadOnly { get; set; }
        [DataMember]
        public string Description { get; set; }
        [DataMember]
        public IEnumerable<SettingResponseContract> Settings { get; set; }
    }
}
