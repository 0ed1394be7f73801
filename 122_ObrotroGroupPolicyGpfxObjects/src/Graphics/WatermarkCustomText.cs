/*
 * Holds a free-text policy value together with its State, both kept in a private dictionary keyed
 * by property name. Here the SettingParameter marker sits on Value instead of State. ReadMetadata
 * links this setting to EnableSessionWatermark through its DependsOn and RelatedSettings entries
 * and selects the SimpleString editor view.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects.Graphics
{
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class WatermarkCustomText
    {
        /// <summary>
        /// Stores property values by name; Value may be absent, while State has no fallback.
        /// </summary>
        readonly Dictionary<string, object> _properties;

        public WatermarkCustomText()
        {
            _properties = new Dictionary<string, object>();
        }

        [DataMember]
        public StateDefault State
        {
            get
            {
                // Reading State before it is assigned throws KeyNotFoundException.
                return (StateDefault)_properties["State"];
            }
            set
            {
                _properties["State"] = value;
            }
        }

        [Description("SettingParameter")]
        [DataMember]
        public string Value
        {
            get
            {
                // An unset Value reads as an empty string, which matches the empty "default" in
                // ReadMetadata. A Value that was explicitly set to null is stored and read back as
                // null.
                if (!_properties.ContainsKey("Value"))
                    return string.Empty;

                return (string)_properties["Value"];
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
            return new Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase)
            {
				 { "ObrotroCategory", @"ICA\SessionWatermark\WatermarkContent" },
				 { "default", string.Empty },
				 { "sv", "P=XD,7.17,*,B;" },
				 { "NamePrefix", "GraphicsPolicies" },
				 { "RelatedSettings", "EnableSessionWatermark" },
				 { "DependsOn", "EnableSessionWatermark" },
				 { "Template.Parameter.phase", "$cpt:Phase.User" },
				 { "Template.Parameter.path", "GraphicsPolicies" },
				 { "Template.Parameter.name", "WatermarkCustomText" },
				 { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString" },
				 { "Template.InternalName", "WatermarkCustomText" }
            };
        }
    }
}
