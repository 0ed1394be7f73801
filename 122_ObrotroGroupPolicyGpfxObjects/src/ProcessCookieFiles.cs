/*
 * Carries one enable/disable policy setting as a State in a private property dictionary. A static
 * method hands back a newly built metadata table describing it, keyed without regard to letter
 * case.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects
{
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class ProcessCookieFiles
    {
        readonly Dictionary<string, object> _properties;
        
        public ProcessCookieFiles()
        {
            _properties = new Dictionary<string, object>();
        }

        [Description("SettingParameter")]
        [DataMember]
        public State State
        {
            // With nothing stored yet, this lookup throws KeyNotFoundException rather than
            // yielding a default State.
            get { return (State) _properties["State"]; }
            set { _properties["State"] = value; }
        }

        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // The table's default entry is "false", and name, settingName and InternalName all
            // carry the class name.
            Dictionary<string, string> metadata = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {{"ObrotroCategory", @"UserProfileManager\AdvancedSettings"}, {"UI_EnabledDisabled", string.Empty}, {"default", "false"}, {"sv", @"P=XA;P=XD;G=UPM"}, {"Template.Parameter.phase", @"$cpt:Phase.Machine"}, {"Template.Parameter.path", @"UserProfileManagerHDX"}, {"Template.Parameter.name", @"ProcessCookieFiles"}, {"Template.Parameter.settingName", @"ProcessCookieFiles"}, {"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny"}, {"Template.InternalName", @"ProcessCookieFiles"}};
            return metadata;
        }
    }
}
