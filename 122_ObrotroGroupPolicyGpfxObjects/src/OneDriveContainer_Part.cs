/*
 * Holds a multi-string policy setting as a StateDefault and a string collection, both in a private
 * dictionary. Values is read-only as a property, so callers change its items through the
 * collection passed to the constructor, which is stored by reference.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects
{
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class OneDriveContainer_Part
    {
        readonly Dictionary<string, object> _properties;
        
        public OneDriveContainer_Part(Collection<string> initialValues)
        {
            _properties = new Dictionary<string, object>();
            // Because the key is set here, Values returns this exact instance, or null if null was
            // passed.
            _properties["Values"] = initialValues;
        }

        [DataMember]
        public StateDefault State
        {
            // No State is stored at construction, so reading it first throws KeyNotFoundException.
            get { return (StateDefault) _properties["State"]; }
            set { _properties["State"] = value; }
        }

        [Description("SettingParameter")]
        [DataMember]
        public Collection<string> Values
        {
            // The empty-collection branch builds a new instance on every read, so additions to it
            // are lost.
            get { return !_properties.ContainsKey("Values") ? new Collection<string>() : (Collection<string>) _properties["Values"]; }
        }

        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            Dictionary<string, string> metadata = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {{"ObrotroCategory", @"UserProfileManager\AdvancedSettings"}, {"default", ""}, {"EditUI", @"ToggledMultilineString"}, {"DisabledValue", ""}, {"sv", @"P=XA;P=XD;G=UPM"}, {"Template.Parameter.phase", @"$cpt:Phase.Machine"}, {"Template.Parameter.path", @"UserProfileManagerHDX\OneDriveContainer"}, {"Template.Parameter.name", @"OneDriveContainer"}, {"Template.Parameter.settingName", @"OneDriveContainer"}, {"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleMultiString"}, {"Template.InternalName", @"OneDriveContainer_Part"}};
            return metadata;
        }
    }
}
