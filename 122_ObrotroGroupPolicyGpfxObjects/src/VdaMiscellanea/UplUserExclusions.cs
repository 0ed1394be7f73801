using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects.VdaMiscellanea
{
    /// <summary>
    /// Exclude NTUSER.DAT, and/or user profile folders & files from automatic profile migration to the user layer in automatic mode.
    /// </summary>
    [Description(@"ObrotroGpfxSetting")]
    [DataContract]
    public sealed class UplUserExclusions
    {
        /// <summary>
        /// Holds "Values", set by the constructor, and "State" once it has been assigned.
        /// </summary>
        readonly System.Collections.Generic.Dictionary<string, object> _properties;

        /// <summary>
        /// Exclude NTUSER.DAT, and/or user profile folders & files from automatic profile migration to the user layer in automatic mode.
        /// </summary>
        public UplUserExclusions(Collection<string> initialValues) 
        {
            // The dictionary is created first so that the initial list can be stored in it.
            _properties = new System.Collections.Generic.Dictionary<string, object>();
            // The caller's collection is stored by reference, so edits made through Values change
            // it too. Null is stored as given.
            _properties["Values"] = initialValues;
        }

        /// <summary>
        /// Exclude NTUSER.DAT, and/or user profile folders & files from automatic profile migration to the user layer in automatic mode.
        /// </summary>
        [DataMember]
        public StateDefault State
        {
            // Reading State before assigning it throws KeyNotFoundException.
            get { return (StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }
        /// <summary>
        /// Exclude NTUSER.DAT, and/or user profile folders & files from automatic profile migration to the user layer in automatic mode.
        /// </summary>
        [Description(@"SettingParameter")]
        [DataMember]
        public Collection<string> Values
        {
            // This property has no setter, so the list can only be replaced through the
            // constructor. Items are edited in place on the stored collection.
            get { if(!_properties.ContainsKey("Values")) return new Collection<string>(){}; return (Collection<string>)_properties["Values"]; }
        }
        /// <summary>
        /// This method is used to validate whether individual property values stored
        /// in this setting are valid.
        /// </summary>
        public void Validate()
        {
        }

        /// <summary>
        /// This method is used to dynamically get the metadata dictionary for this setting.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, string> ReadMetadata()
        {
            // Entries are not validated: Validate() is empty, so duplicates and empty lines are
            // kept as entered.
            return new System.Collections.Generic.Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase) { {@"ObrotroCategory", @"UplConfiguration"}
            , {@"default", @""}
            , {@"EditUI", @"SimpleMultilineString"}
            , {@"sv", @"P=XD,7.37,*,S;"}
            , {@"Template.Parameter.phase", @"$gpfx:Phase.Machine"}
            , {@"Template.Parameter.path", @"UserPersonalizationLayerConfig"}
            , {@"Template.Parameter.name", @"UserExclusions"}
            , {@"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleMultiString"}
            , {@"Template.InternalName", @"UplUserExclusions"} };
        }
    }
}
