/*
 * Holds a single toggle policy setting. State is stored under "State" in a private dictionary, and
 * ReadMetadata returns a new case-insensitive table describing the setting, separate from any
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
    public sealed class SyncGpoStateEnabled
    {
        readonly Dictionary<string, object> _properties;
        
        public SyncGpoStateEnabled()
        {
            _properties = new Dictionary<string, object>();
        }

        [Description("SettingParameter")]
        [DataMember]
        public State State
        {
            // The constructor leaves the dictionary empty, so this getter throws
            // KeyNotFoundException until State is set.
            get { return (State) _properties["State"]; }
            set { _properties["State"] = value; }
        }

        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // Each call allocates a fresh table; "default" is "false" here, and the edit UI entry
            // names SimpleAllowDeny.
            Dictionary<string, string> metadata = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {{"ObrotroCategory", @"UserProfileManager\AdvancedSettings"}, {"UI_EnabledDisabled", string.Empty}, {"default", "false"}, {"sv", @"P=XA;P=XD;G=UPM"}, {"Template.Parameter.phase", @"$cpt:Phase.Machine"}, {"Template.Parameter.path", @"UserProfileManagerHDX"}, {"Template.Parameter.name", @"SyncGpoStateEnabled"}, {"Template.Parameter.settingName", @"SyncGpoStateEnabled"}, {"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny"}, {"Template.InternalName", @"SyncGpoStateEnabled"}};
            return metadata;
        }
    }
}
