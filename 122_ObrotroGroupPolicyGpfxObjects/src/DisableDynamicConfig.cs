/*
 * Carries one on/off policy setting. State is read and written through a private dictionary keyed
 * by "State", and ReadMetadata returns a new table describing the setting, independent of any
 * instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects
{
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class DisableDynamicConfig
    {
        readonly Dictionary<string, object> _properties;
        
        public DisableDynamicConfig()
        {
            _properties = new Dictionary<string, object>();
        }

        [Description("SettingParameter")]
        [DataMember]
        public State State
        {
            // The cast unboxes whatever was stored; with nothing assigned yet, the lookup throws
            // KeyNotFoundException instead of returning a default.
            get { return (State) _properties["State"]; }
            set { _properties["State"] = value; }
        }

        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // The ordinal ignore-case comparer lets callers look up keys such as "Template.EditUI"
            // in any letter case.
            Dictionary<string, string> metadata = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {{"ObrotroCategory", @"UserProfileManager\AdvancedSettings"}, {"UI_EnabledDisabled", string.Empty}, {"default", "false"}, {"sv", @"P=XA;P=XD;G=UPM"}, {"Template.Parameter.phase", @"$cpt:Phase.Machine"}, {"Template.Parameter.path", @"UserProfileManagerHDX"}, {"Template.Parameter.name", @"DisableDynamicConfig"}, {"Template.Parameter.settingName", @"DisableDynamicConfig"}, {"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny"}, {"Template.InternalName", @"DisableDynamicConfig"}};
            return metadata;
        }
    }
}
