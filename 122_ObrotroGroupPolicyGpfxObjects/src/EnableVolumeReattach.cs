/*
 * Wraps a single enable/disable policy setting as a State kept in a private property dictionary. A
 * static metadata table goes with it, with a default entry of "true"; the table is created on each
 * call and is not tied to any instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects
{
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class EnableVolumeReattach
    {
        readonly Dictionary<string, object> _properties;
        
        public EnableVolumeReattach()
        {
            _properties = new Dictionary<string, object>();
        }

        [Description("SettingParameter")]
        [DataMember]
        public State State
        {
            // Throws KeyNotFoundException when read before a first assignment, because the
            // constructor stores nothing.
            get { return (State) _properties["State"]; }
            set { _properties["State"] = value; }
        }

        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // The same key string is used for name, settingName and InternalName in this table.
            Dictionary<string, string> metadata = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {{"ObrotroCategory", @"UserProfileManager\AdvancedSettings"}, {"UI_EnabledDisabled", string.Empty}, {"default", "true"}, {"sv", @"P=XA;P=XD;G=UPM"}, {"Template.Parameter.phase", @"$cpt:Phase.Machine"}, {"Template.Parameter.path", @"UserProfileManagerHDX"}, {"Template.Parameter.name", @"EnableVolumeReattach"}, {"Template.Parameter.settingName", @"EnableVolumeReattach"}, {"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny"}, {"Template.InternalName", @"EnableVolumeReattach"}};
            return metadata;
        }
    }
}
