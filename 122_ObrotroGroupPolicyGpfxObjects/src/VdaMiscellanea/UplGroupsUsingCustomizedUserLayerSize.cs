using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects.VdaMiscellanea
{
    /// <summary>
    /// Select domain groups whose size of User Layer should be customized.
    /// </summary>
    [Description(@"ObrotroGpfxSetting")]
    [DataContract]
    public sealed class UplGroupsUsingCustomizedUserLayerSize
    {
        /// <summary>
        /// Holds "Values", set by the constructor, and "State" once it has been assigned.
        /// </summary>
        readonly System.Collections.Generic.Dictionary<string, object> _properties;

        /// <summary>
        /// Select domain groups whose size of User Layer should be customized.
        /// </summary>
        public UplGroupsUsingCustomizedUserLayerSize(Collection<string> initialValues) 
        {
            // The dictionary is created before the initial list is stored in it.
            _properties = new System.Collections.Generic.Dictionary<string, object>();
            // The caller's collection is shared, not copied. A null argument makes Values null.
            _properties["Values"] = initialValues;
        }

        /// <summary>
        /// Select domain groups whose size of User Layer should be customized.
        /// </summary>
        [DataMember]
        public StateDefault State
        {
            // Throws KeyNotFoundException until State has been assigned.
            get { return (StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }
        /// <summary>
        /// Select domain groups whose size of User Layer should be customized.
        /// </summary>
        [Description(@"SettingParameter")]
        [DataMember]
        public Collection<string> Values
        {
            // The fallback is unreachable once the constructor has run. Each call would return a
            // separate empty collection.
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
            // The group names are not checked here. The size applied to these groups comes from
            // UplCustomizedUserLayerSizeInGb.
            return new System.Collections.Generic.Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase) { {@"ObrotroCategory", @"UplConfiguration"}
            , {@"default", @""}
            , {@"EditUI", @"SimpleMultilineString"}
            , {@"sv", @"P=XD,7.40,*,S;"}
            , {@"Template.Parameter.phase", @"$gpfx:Phase.Machine"}
            , {@"Template.Parameter.path", @"UserPersonalizationLayerConfig"}
            , {@"Template.Parameter.name", @"UplGroupsUsingCustomizedUserLayerSize"}
            , {@"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleMultiString"}
            , {@"Template.InternalName", @"UplGroupsUsingCustomizedUserLayerSize"} };
        }
    }
}
