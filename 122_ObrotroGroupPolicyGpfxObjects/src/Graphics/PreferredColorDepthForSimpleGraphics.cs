using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using Obrotro.Diagnostics.Tracing;

namespace Obrotro.GroupPolicy.GpfxObjects.Graphics
{
    /// <summary>
    /// Specify the preferred color depth for simple graphics scenarios. This setting is used in combination with video codec usage setting. When using video codec for simple graphics, the color depth of the desktop is set to this setting.
    /// </summary>
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class PreferredColorDepthForSimpleGraphics
    {
        /// <summary>
        /// Holds State and Value only after each has been assigned.
        /// </summary>
        private readonly Dictionary<string, object> _properties;

        public PreferredColorDepthForSimpleGraphics()
        {
            _properties = new Dictionary<string, object>();
        }

        [DataMember]
        public StateDefault State
        {
            // Reading State before it is set throws KeyNotFoundException.
            get { return (StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        /// <summary>
        /// Specify the preferred color depth for simple graphics scenarios. This setting is used in combination with video codec usage setting. When using video codec for simple graphics, the color depth of the desktop is set to this setting.
        /// </summary>
        [Description("SettingParameter")]
        [DataMember]
        public EnumPreferredColorDepth Value
        {
            get
            {
                if (!_properties.ContainsKey("Value"))
                {
                    // ColorDepth24Bit must stay in step with the "default" metadata entry.
                    return EnumPreferredColorDepth.ColorDepth24Bit;
                }
                return (EnumPreferredColorDepth)_properties["Value"];
            }
            // No range check is made, so any cast enum value is stored.
            set { _properties["Value"] = value; }
        }

        /// <summary>
        /// Performs no checks.
        /// </summary>
        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // Template name "PreferredColorDepth" differs from InternalName. RelatedSettings pairs
            // this setting with UseVideoCodecForCompression.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) { { "ObrotroCategory", "ICA\\VisualDisplay" }, { "enumerationType", "EnumPreferredColorDepth" }, { "default", "ColorDepth24Bit" }, { "sv", "P=XD,7.6,*,B;" }, { "EditUI", "SimpleEnumeration" }, { "RelatedSettings", "UseVideoCodecForCompression" }, { "NamePrefix", "GraphicsPolicies" }, { "Template.Parameter.phase", "$cpt:Phase.User" }, { "Template.Parameter.path", "GraphicsPolicies" }, { "Template.Parameter.name", "PreferredColorDepth" }, { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric" }, { "Template.InternalName", "PreferredColorDepthForSimpleGraphics" } };
        }
    }
}
