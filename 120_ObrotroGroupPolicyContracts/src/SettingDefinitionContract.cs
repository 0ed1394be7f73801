/*
 * Defines one setting as shown to an editor: names, types, category, explanation, flags, default
 * and bound values, validator text, related settings, an enumeration type and a VdaVersions list.
 * Every value is carried as a string, flag, dictionary or contract, and this class parses and
 * checks none of them.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.Contracts
{
    [DataContract]
    public class SettingDefinitionContract
    {
        [DataMember]
        public string EditorName {get; set; }
        [DataMember]
        public string SettingName {get; set; }
        [DataMember]
        public string SettingType {get; set; }
        [DataMember]
        public string DisplayName {get; set; }
        [DataMember]
        public string Category {get; set; }
        [DataMember]
        public string Explanation {get; set; }
        [DataMember]
        public bool IsUserSetting {get; set; }
        [DataMember]
        public string ValueType {get; set; }
        [DataMember]
        public bool IsEnableDisable {get; set; }
        [DataMember]
        public bool IsToggled {get; set; }
        [DataMember]
        public bool HideValueHint {get; set; }
        [DataMember]
        public string DefaultValue {get; set; }
        [DataMember]
        public string DisabledValue {get; set; }
        [DataMember]
        public string InitialValue {get; set; }
        /// <summary>
        /// ValueMinimum and ValueMaximum are strings, so "10" sorts before "9" if they are compared
        /// as text rather than parsed as numbers.
        /// </summary>
        [DataMember]
        public string ValueMinimum {get; set; }
        [DataMember]
        public string ValueMaximum {get; set; }
        [DataMember]
        public string ValueValidator {get; set; }
        [DataMember]
        public string ValidatorError {get; set; }
        /// <summary>
        /// RelatedSettings maps strings to strings and stays null when not set.
        /// </summary>
        [DataMember]
        public Dictionary<string, string> RelatedSettings {get; set; }
        [DataMember]
        public string ValueUnit {get; set; }
        [DataMember]
        public string AllowedText {get; set; }
        [DataMember]
        public string DeniedText {get; set; }
        /// <summary>
        /// EnumType is an EnumerationTypeContract whose Members pair names, integer values and
        /// display names.
        /// </summary>
        [DataMember]
        public EnumerationTypeContract EnumType {get; set; }
        [DataMember]
        public VdaVersionContract[] VdaVersions {get; set; }

        [DataMember]
        public string GpoScope { get; set; }
        [DataMember]
        public string ProductGroup { get; set; }
    }
}
