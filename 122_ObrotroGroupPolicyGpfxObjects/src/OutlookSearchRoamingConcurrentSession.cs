/*
 * Holds a single toggle policy setting whose State is stored in a private dictionary. A static
 * method builds the setting's metadata table each time it is called.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects
{
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class OutlookSearchRoamingConcurrentSession
    {
        readonly Dictionary<string, object> _properties;
        
        public OutlookSearchRoamingConcurrentSession()
        {
            _properties = new Dictionary<string, object>();
        }

        [Description("SettingParameter")]
        [DataMember]
        public State State
        {
            // The indexer throws KeyNotFoundException if State has not been assigned, as no
            // default is written.
            get { return (State) _properties["State"]; }
            set { _properties["State"] = value; }
        }

        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // The parameter name and settingName end in "Enabled" and so differ from InternalName,
            // which is the class name. Lookups ignore key case.
            Dictionary<string, string> metadata = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {{"ObrotroCategory", @"UserProfileManager\AdvancedSettings"}, {"UI_EnabledDisabled", string.Empty}, {"default", "false"}, {"sv", @"P=XA;P=XD;G=UPM"}, {"Template.Parameter.phase", @"$cpt:Phase.Machine"}, {"Template.Parameter.path", @"UserProfileManagerHDX"}, {"Template.Parameter.name", @"OutlookSearchRoamingConcurrentSessionEnabled"}, {"Template.Parameter.settingName", @"OutlookSearchRoamingConcurrentSessionEnabled"}, {"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny"}, {"Template.InternalName", @"OutlookSearchRoamingConcurrentSession"}};
            return metadata;
        }
    }
}
