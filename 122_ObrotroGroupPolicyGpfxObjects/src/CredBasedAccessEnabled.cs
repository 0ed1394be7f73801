/*
 * Represents one toggle-style policy setting whose only instance data is a State held in a private
 * property dictionary. A separate static method hands out metadata for the setting, and its
 * default entry here is "false".
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects
{
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class CredBasedAccessEnabled
    {
        /// <summary>
        /// Backing store for every property; the setter writes under "State" and replaces any
        /// earlier value.
        /// </summary>
        readonly Dictionary<string, object> _properties;
        
        public CredBasedAccessEnabled()
        {
            _properties = new Dictionary<string, object>();
        }

        [Description("SettingParameter")]
        [DataMember]
        public State State
        {
            // The indexer throws KeyNotFoundException if State was never set, since the
            // constructor leaves the dictionary empty.
            get { return (State) _properties["State"]; }
            set { _properties["State"] = value; }
        }

        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            Dictionary<string, string> metadata = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {{"ObrotroCategory", @"UserProfileManager\AdvancedSettings"}, {"UI_EnabledDisabled", string.Empty}, {"default", "false"}, {"sv", @"P=XA;P=XD;G=UPM"}, {"Template.Parameter.phase", @"$cpt:Phase.Machine"}, {"Template.Parameter.path", @"UserProfileManagerHDX"}, {"Template.Parameter.name", @"CredBasedAccessEnabled"}, {"Template.Parameter.settingName", @"CredBasedAccessEnabled"}, {"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny"}, {"Template.InternalName", @"CredBasedAccessEnabled"}};
            return metadata;
        }
    }
}
