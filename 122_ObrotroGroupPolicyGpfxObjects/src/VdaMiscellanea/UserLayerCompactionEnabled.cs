using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects.VdaMiscellanea
{
    /// <summary>
    /// Enable or disable compaction of user layer virtual disks.
    /// </summary>
    [Description(@"ObrotroGpfxSetting")]
    [DataContract]
    public sealed class UserLayerCompactionEnabled
    {
        /// <summary>
        /// Holds only "State", and only once it has been assigned.
        /// </summary>
        readonly System.Collections.Generic.Dictionary<string, object> _properties;

        /// <summary>
        /// Enable or disable compaction of user layer virtual disks.
        /// </summary>
        public UserLayerCompactionEnabled() 
        {
            // No default is stored, even though the metadata default is "false". Reading State
            // before assigning it throws.
            _properties = new System.Collections.Generic.Dictionary<string, object>();
        }

        /// <summary>
        /// Enable or disable compaction of user layer virtual disks.
        /// </summary>
        [Description(@"SettingParameter")]
        [DataMember]
        public StateAllowed State
        {
            // State is the setting's parameter here, so it carries the SettingParameter
            // description; there is no separate Value.
            get { return (StateAllowed)_properties["State"]; }
            set { _properties["State"] = value; }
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
            // The default "false" goes with the allow/deny editor. Validate() checks nothing.
            return new System.Collections.Generic.Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase) { {@"ObrotroCategory", @"UplConfiguration"}
            , {@"default", @"false"}
            , {@"sv", @"P=XD,7.42,*,S;"}
            , {@"Template.Parameter.phase", @"$gpfx:Phase.Machine"}
            , {@"Template.Parameter.path", @"UserPersonalizationLayerConfig"}
            , {@"Template.Parameter.name", @"UserLayerCompactionEnabled"}
            , {@"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny"}
            , {@"Template.InternalName", @"UserLayerCompactionEnabled"} };
        }
    }
}
