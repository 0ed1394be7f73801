/*
 * Represents a single on/off policy setting. State is read from and written to a private
 * dictionary, and a static method returns a freshly built, case-insensitive metadata table with
 * "false" as the default entry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects
{
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class OutlookSearchRoamingEnabled
    {
        /// <summary>
        /// Starts empty; the State setter is the only writer.
        /// </summary>
        readonly Dictionary<string, object> _properties;
        
        public OutlookSearchRoamingEnabled()
        {
            _properties = new Dictionary<string, object>();
        }

        [Description("SettingParameter")]
        [DataMember]
        public State State
        {
            // Reading before the first write throws KeyNotFoundException from the dictionary.
            get { return (State) _properties["State"]; }
            set { _properties["State"] = value; }
        }

        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // Callers get their own table on each call, so modifying it does not affect other
            // callers.
            Dictionary<string, string> metadata = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {{"ObrotroCategory", @"UserProfileManager\AdvancedSettings"}, {"UI_EnabledDisabled", string.Empty}, {"default", "false"}, {"sv", @"P=XA;P=XD;G=UPM"}, {"Template.Parameter.phase", @"$cpt:Phase.Machine"}, {"Template.Parameter.path", @"UserProfileManagerHDX"}, {"Template.Parameter.name", @"OutlookSearchRoamingEnabled"}, {"Template.Parameter.settingName", @"OutlookSearchRoamingEnabled"}, {"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny"}, {"Template.InternalName", @"OutlookSearchRoamingEnabled"}};
            return metadata;
        }
    }
}
