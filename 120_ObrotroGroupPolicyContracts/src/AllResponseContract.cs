/*
 * Bundles four sequences (policies, templates, setting definitions and filter definitions) into
 * one data contract, so a single response can carry all of them, each serialized as its own data
 * member.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.Contracts
{
    [DataContract]
    public class AllResponseContract
    {
        [DataMember]
        public IEnumerable<PolicyResponseContract> Policies { get; set; }
        [DataMember]
        public IEnumerable<TemplateResponseContract> Templates { get; set; }
        [DataMember]
        public IEnumerable<SettingDefinitionContract> SettingDefinitions { get; set; }
        [DataMember]
        public IEnumerable<FilterDefinitionContract> FilterDefinitions { get; set; }
    }
}
