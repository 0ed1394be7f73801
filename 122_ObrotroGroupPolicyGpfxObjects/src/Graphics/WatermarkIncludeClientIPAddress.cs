/*
 * Represents one on/off watermark content setting, filed in the same WatermarkContent category as
 * the other Include settings. The chosen State is kept in a private dictionary keyed by property
 * name. ReadMetadata supplies the entries that place and name the setting, with "false" as its
 * default.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ComponentModel;

namespace Obrotro.GroupPolicy.GpfxObjects.Graphics
{
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class WatermarkIncludeClientIPAddress
    {
        readonly Dictionary<string, object> _properties;

        public WatermarkIncludeClientIPAddress()
        {
            _properties = new Dictionary<string, object>();
        }

        [Description("SettingParameter")]
        [DataMember]
        public State State
        {
            get
            {
                // Reading State unset throws KeyNotFoundException.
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
            // Template.Parameter.name (IncludeClientIPAddress) drops the Watermark prefix that
            // Template.InternalName and the class name keep, so the two entries are not
            // interchangeable.
            return new Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase)
            {
				 { "ObrotroCategory", @"ICA\SessionWatermark\WatermarkContent" },
				 { "default", "false" },
				 { "UI_EnabledDisabled", string.Empty },
				 { "sv", "P=XD,7.17,*,B;" },
				 { "NamePrefix", "GraphicsPolicies" },
				 { "Template.Parameter.phase", "$cpt:Phase.User" },
				 { "Template.Parameter.path", "GraphicsPolicies" },
				 { "Template.Parameter.name", "IncludeClientIPAddress" },
				 { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny" },
				 { "Template.InternalName", "WatermarkIncludeClientIPAddress" }
            };
        }
    }
}
