/*
 * Holds a toggled string setting, published under the template name PathToUserStore. It keeps a
 * State and a string Value in a per-instance property bag and has a static metadata table for its
 * editor and template. When unset, Value falls back to "Windows", the same text as the metadata
 * default entry.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ComponentModel;
using Obrotro.GroupPolicy.GpfxObjects.Resources;

namespace Obrotro.GroupPolicy.GpfxObjects 
{
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class DATPath_Part
    {
        readonly Dictionary<string,object> _properties;

        public DATPath_Part()
        {
            _properties = new Dictionary<string,object>();
        }

        [DataMember]
        public Obrotro.GroupPolicy.GpfxObjects.StateDefault State
        {
            // Unlike Value, State has no fallback: reading it before it is set throws
            // KeyNotFoundException.
            get { return (Obrotro.GroupPolicy.GpfxObjects.StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        [Description("SettingParameter")]
        [DataMember]
        public string Value
        {
            get 
            { 
                // The fallback applies only when the key is absent. A fresh instance returns
                // "Windows", but after Value = null the key exists, so null is returned.
                return _properties.ContainsKey("Value")
                    ? (string)_properties["Value"]
                    : @"Windows";
            }
            set { _properties["Value"] = value; }
        }

        public void Validate()
        {
        }

        public static Dictionary<string,string> ReadMetadata()
        {
            return new Dictionary<string,string>(StringComparer.OrdinalIgnoreCase){{"ObrotroCategory", "UserProfileManager\\BasicSettings"},{"default", @"Windows"},{"EditUI", "ToggledString"},{"DisabledValue", @""},{"sv", "P=XA;P=XD;G=UPM"},{"Template.Parameter.phase", "$cpt:Phase.Machine"},{"Template.Parameter.path", "UserProfileManagerHDX"},{"Template.Parameter.name", "PathToUserStore"},{"Template.Parameter.settingName", "PathToUserStore"},{"Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString"},{"Template.InternalName", "DATPath_Part"}};
            
        }
    }
}
