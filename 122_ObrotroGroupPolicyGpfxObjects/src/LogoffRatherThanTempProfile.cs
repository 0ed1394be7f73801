/*
 * Describes a single on/off policy setting whose State sits in a private dictionary under the key
 * "State". A static method returns the setting's metadata in a fresh, case-insensitive table, with
 * "false" as its default entry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects
{
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class LogoffRatherThanTempProfile
    {
        readonly Dictionary<string, object> _properties;
        
        public LogoffRatherThanTempProfile()
        {
            _properties = new Dictionary<string, object>();
        }

        [Description("SettingParameter")]
        [DataMember]
        public State State
        {
            // With no State assigned, the dictionary indexer throws KeyNotFoundException; there is
            // no built-in default.
            get { return (State) _properties["State"]; }
            set { _properties["State"] = value; }
        }

        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // A new dictionary is built per call, so callers cannot alter what later callers
            // receive.
            Dictionary<string, string> metadata = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {{"ObrotroCategory", @"UserProfileManager\AdvancedSettings"}, {"UI_EnabledDisabled", string.Empty}, {"default", "false"}, {"sv", @"P=XA;P=XD;G=UPM"}, {"Template.Parameter.phase", @"$cpt:Phase.Machine"}, {"Template.Parameter.path", @"UserProfileManagerHDX"}, {"Template.Parameter.name", @"LogoffRatherThanTempProfile"}, {"Template.Parameter.settingName", @"LogoffRatherThanTempProfile"}, {"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny"}, {"Template.InternalName", @"LogoffRatherThanTempProfile"}};
            return metadata;
        }
    }
}
