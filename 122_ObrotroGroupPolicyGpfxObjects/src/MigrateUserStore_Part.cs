/*
 * Holds a toggled string setting, MigrateUserStore, as a State and a string Value in a
 * per-instance property bag. A static metadata table gives its category, editor and template
 * names. While unset, Value returns an empty string, which matches both the default and
 * DisabledValue entries of the metadata.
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
    public sealed class MigrateUserStore_Part
    {
        readonly Dictionary<string,object> _properties;

        public MigrateUserStore_Part()
        {
            _properties = new Dictionary<string,object>();
        }

        [DataMember]
        public Obrotro.GroupPolicy.GpfxObjects.StateDefault State
        {
            get { return (Obrotro.GroupPolicy.GpfxObjects.StateDefault)_properties["State"]; }
            // State has no fallback, so reading it before any set throws KeyNotFoundException.
            set { _properties["State"] = value; }
        }

        [Description("SettingParameter")]
        [DataMember]
        public string Value
        {
            get 
            { 
                // Only an absent key yields the empty string. Assigning null stores null, and the
                // getter then returns null.
                return _properties.ContainsKey("Value")
                    ? (string)_properties["Value"]
                    : @"";
            }
            set { _properties["Value"] = value; }
        }

        public void Validate()
        {
        }

        public static Dictionary<string,string> ReadMetadata()
        {
            return new Dictionary<string,string>(StringComparer.OrdinalIgnoreCase){{"ObrotroCategory", "UserProfileManager\\BasicSettings"},{"default", @""},{"EditUI", "ToggledString"},{"DisabledValue", @""},{"sv", "P=XA;P=XD;G=UPM"},{"Template.Parameter.phase", "$cpt:Phase.Machine"},{"Template.Parameter.path", "UserProfileManagerHDX"},{"Template.Parameter.name", "MigrateUserStore"},{"Template.Parameter.settingName", "MigrateUserStore"},{"Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString"},{"Template.InternalName", "MigrateUserStore_Part"}};
            
        }
    }
}
