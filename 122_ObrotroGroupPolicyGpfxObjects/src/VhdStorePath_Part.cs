/*
 * Models a string-valued policy setting: a StateDefault and a string Value, both in a private
 * dictionary. Value reads as an empty string until assigned. The static metadata table lists an
 * empty default and an empty disabled value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects
{
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class VhdStorePath_Part
    {
        readonly Dictionary<string, object> _properties;
        
        public VhdStorePath_Part()
        {
            _properties = new Dictionary<string, object>();
        }

        [DataMember]
        public StateDefault State
        {
            // State has no fallback, so reading it before assignment throws KeyNotFoundException.
            get { return (StateDefault) _properties["State"]; }
            set { _properties["State"] = value; }
        }

        [Description("SettingParameter")]
        [DataMember]
        public string Value
        {
            // The empty-string fallback applies only while the key is absent; once set, the stored
            // value is returned even if it is null.
            get { return !_properties.ContainsKey("Value") ? "" : (string) _properties["Value"]; }
            // No check is made here, so any string, including null or empty, is stored.
            set { _properties["Value"] = value; }
        }

        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            Dictionary<string, string> metadata = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {{"ObrotroCategory", @"UserProfileManager\AdvancedSettings"}, {"default", ""}, {"EditUI", @"ToggledString"}, {"DisabledValue", ""}, {"sv", @"P=XA;P=XD;G=UPM"}, {"Template.Parameter.phase", @"$cpt:Phase.Machine"}, {"Template.Parameter.path", @"UserProfileManagerHDX"}, {"Template.Parameter.name", @"PathToVhdStore"}, {"Template.Parameter.settingName", @"PathToVhdStore"}, {"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString"}, {"Template.InternalName", @"VhdStorePath_Part"}};
            return metadata;
        }
    }
}
