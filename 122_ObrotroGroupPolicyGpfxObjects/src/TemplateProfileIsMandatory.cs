/*
 * Represents one on/off policy setting whose State lives in a private dictionary. A static method
 * returns a fresh metadata table for it, whose category entry is
 * UserProfileManager\ProfileHandling.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects
{
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class TemplateProfileIsMandatory
    {
        readonly Dictionary<string, object> _properties;
        
        public TemplateProfileIsMandatory()
        {
            _properties = new Dictionary<string, object>();
        }

        [Description("SettingParameter")]
        [DataMember]
        public State State
        {
            // Throws KeyNotFoundException if read before State is assigned, since no default is
            // stored.
            get { return (State) _properties["State"]; }
            set { _properties["State"] = value; }
        }

        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // Keys match in any letter case because of the ordinal ignore-case comparer, and the
            // default entry is "false".
            Dictionary<string, string> metadata = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {{"ObrotroCategory", @"UserProfileManager\ProfileHandling"}, {"UI_EnabledDisabled", string.Empty}, {"default", "false"}, {"sv", @"P=XA;P=XD;G=UPM"}, {"Template.Parameter.phase", @"$cpt:Phase.Machine"}, {"Template.Parameter.path", @"UserProfileManagerHDX"}, {"Template.Parameter.name", @"TemplateProfileIsMandatory"}, {"Template.Parameter.settingName", @"TemplateProfileIsMandatory"}, {"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny"}, {"Template.InternalName", @"TemplateProfileIsMandatory"}};
            return metadata;
        }
    }
}
