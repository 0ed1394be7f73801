/*
 * Holds an enumerated style choice plus its State, both in a private dictionary keyed by property
 * name. Value carries the SettingParameter marker and reads back a fixed default until it is
 * assigned. ReadMetadata names the enum type and the default member as text and makes the setting
 * depend on EnableSessionWatermark.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects.Graphics
{
    /// <summary>
    /// The Description value must stay exactly "ObrotroGpfxSetting", or GpfxLoader will not list
    /// this type.
    /// </summary>
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class WatermarkStyle
    {
        /// <summary>
        /// Absent keys mean unassigned; Value falls back to a default, but State does not.
        /// </summary>
        readonly Dictionary<string, object> _properties;

        public WatermarkStyle()
        {
            _properties = new Dictionary<string, object>();
        }

        /// <summary>
        /// State is serialized but lacks the SettingParameter marker, which sits on Value instead.
        /// Reading State unset throws KeyNotFoundException.
        /// </summary>
        [DataMember]
        public StateDefault State
        {
            get
            {
                return (StateDefault)_properties["State"];
            }
            set
            {
                _properties["State"] = value;
            }
        }

        [Description("SettingParameter")]
        [DataMember]
        public EnumWatermarkStyle Value
        {
            get
            {
				
				if (!_properties.ContainsKey("Value"))
				{
                    // The member is parsed by name with case ignored, matching the "default"
                    // metadata entry. If EnumWatermarkStyle lacked that member, Enum.Parse would
                    // throw ArgumentException. The parse runs again on every read while Value
                    // stays unset.
                    return (EnumWatermarkStyle)System.Enum.Parse(typeof(EnumWatermarkStyle),"StyleMultiple",true);
				}
				
				return (EnumWatermarkStyle)_properties["Value"];            
            }
            set
            {
                _properties["Value"] = value;
            }
        }

        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // EditUI and Template.EditUI are distinct keys even under the case-insensitive
            // comparer, and they hold different values.
            return new Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase)
            {
				 { "ObrotroCategory", @"ICA\SessionWatermark\WatermarkStyle" },
				 { "enumerationType", "EnumWatermarkStyle" },
				 { "EditUI", "SimpleEnumeration" },
				 { "default", "StyleMultiple" },
				 { "RelatedSettings", "EnableSessionWatermark" },
				 { "DependsOn", "EnableSessionWatermark" },
				 { "sv", "P=XD,7.17,*,B;" },
				 { "NamePrefix", "GraphicsPolicies" },
				 { "Template.Parameter.phase", "$cpt:Phase.User" },
				 { "Template.Parameter.path", "GraphicsPolicies" },
				 { "Template.Parameter.name", "WatermarkStyle" },
				 { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric" },
				 { "Template.InternalName", "WatermarkStyle" }
            };
        }
    }
}
