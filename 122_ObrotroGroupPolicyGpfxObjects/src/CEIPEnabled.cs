/*
 * Models a single enabled/disabled policy setting. Its State value lives in a private dictionary
 * under the key "State", and a static method returns the setting's descriptive metadata as a
 * fresh, case-insensitive table. Nothing in the class reads that table.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects
{
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class CEIPEnabled
    {
        readonly Dictionary<string, object> _properties;
        
        public CEIPEnabled()
        {
            _properties = new Dictionary<string, object>();
        }

        [Description("SettingParameter")]
        [DataMember]
        public State State
        {
            // The constructor stores no value, so reading State before any assignment throws
            // KeyNotFoundException.
            get { return (State) _properties["State"]; }
            set { _properties["State"] = value; }
        }

        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // The table is built anew on each call, so edits made by one caller do not reach the
            // next.
            Dictionary<string, string> metadata = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {{"ObrotroCategory", @"UserProfileManager\AdvancedSettings"}, {"UI_EnabledDisabled", string.Empty}, {"default", "true"}, {"sv", @"P=XA;P=XD;G=UPM"}, {"Template.Parameter.phase", @"$cpt:Phase.Machine"}, {"Template.Parameter.path", @"UserProfileManagerHDX"}, {"Template.Parameter.name", @"CEIPEnabled"}, {"Template.Parameter.settingName", @"CEIPEnabled"}, {"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny"}, {"Template.InternalName", @"CEIPEnabled"}};
            return metadata;
        }
    }
}
