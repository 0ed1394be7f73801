/*
 * Represents an on/off setting that WatermarkCustomText, WatermarkStyle and WatermarkTransparency
 * name in their DependsOn entries. Its State is held in a private dictionary, and ReadMetadata
 * returns the category, the "false" default, the editor view and the template parameters.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ComponentModel;

namespace Obrotro.GroupPolicy.GpfxObjects.Graphics
{
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class EnableSessionWatermark
    {
        /// <summary>
        /// Stores property values by name; an absent key means the property was never set.
        /// </summary>
        readonly Dictionary<string, object> _properties;

        public EnableSessionWatermark()
        {
            _properties = new Dictionary<string, object>();
        }

        [Description("SettingParameter")]
        [DataMember]
        public State State
        {
            get
            {
                // Throws KeyNotFoundException if State is read before any assignment.
                return (State)_properties["State"];
            }
            set
            {
                _properties["State"] = value;
            }
        }

        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // Keys are case-insensitive, so a lookup of "Default" finds "default". Each call
            // builds a new dictionary, so callers may change it freely.
            return new Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase)
            {
				 { "ObrotroCategory", @"ICA\SessionWatermark" },
				 { "default", "false" },
				 { "UI_EnabledDisabled", string.Empty },
				 { "sv", "P=XD,7.17,*,B;" },
				 { "NamePrefix", "GraphicsPolicies" },
				 { "Template.Parameter.phase", "$cpt:Phase.User" },
				 { "Template.Parameter.path", "GraphicsPolicies" },
				 { "Template.Parameter.name", "EnableSessionWatermark" },
				 { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny" },
				 { "Template.InternalName", "EnableSessionWatermark" }
            };
        }
    }
}
