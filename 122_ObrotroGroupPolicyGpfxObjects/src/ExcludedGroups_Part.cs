/*
 * Holds a multi-line list setting, made of a State and a collection of strings, in a property bag
 * that the constructor seeds. A static metadata table gives a template path ending in the
 * ExcludedGroups subkey. Values has no setter, so the list is supplied at construction and changed
 * afterwards through the returned collection itself.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.ComponentModel;
using Obrotro.GroupPolicy.GpfxObjects.Resources;

namespace Obrotro.GroupPolicy.GpfxObjects 
{
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class ExcludedGroups_Part
    {
        readonly Dictionary<string,object> _properties;

        public ExcludedGroups_Part(Collection<string> initialValues)
        {
            _properties = new Dictionary<string,object>();
            // Stores the caller's collection by reference, so edits made through either reference
            // are seen by both. Passing null stores null, and Values then returns null rather than
            // an empty collection.
            _properties["Values"] = initialValues;
        }

        [DataMember]
        public Obrotro.GroupPolicy.GpfxObjects.StateDefault State
        {
            // Reading State before it is assigned throws KeyNotFoundException.
            get { return (Obrotro.GroupPolicy.GpfxObjects.StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        [Description("SettingParameter")]
        [DataMember]
        public Collection<string> Values
        {
            get 
            { 
                return _properties.ContainsKey("Values")
                    ? (Collection<string>)_properties["Values"]
                    : new Collection<string>();
            }
        }

        public void Validate()
        {
        }

        public static Dictionary<string,string> ReadMetadata()
        {
            return new Dictionary<string,string>(StringComparer.OrdinalIgnoreCase){{"ObrotroCategory", "UserProfileManager\\BasicSettings"},{"default", @""},{"EditUI", "ToggledMultilineString"},{"DisabledValue", @""},{"sv", "P=XA;P=XD;G=UPM"},{"Template.Parameter.phase", "$cpt:Phase.Machine"},{"Template.Parameter.path", "UserProfileManagerHDX\\ExcludedGroups"},{"Template.Parameter.name", "ExcludedGroups"},{"Template.Parameter.settingName", "ExcludedGroups"},{"Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleMultiString"},{"Template.InternalName", "ExcludedGroups_Part"}};
            
        }
    }
}
