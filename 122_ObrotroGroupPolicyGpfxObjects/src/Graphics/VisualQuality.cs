/*
 * Holds a visual quality policy setting, with its enabled/default state, in a private dictionary
 * keyed "State" and "Value". The getter returns Medium until a value is stored. ReadMetadata
 * supplies the descriptive entries, including the related lossless compression setting.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using Obrotro.Diagnostics.Tracing;

namespace Obrotro.GroupPolicy.GpfxObjects.Graphics
{
    /// <summary>
    /// Specify the visual quality of images.
    /// </summary>
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class VisualQuality
    {
        private readonly Dictionary<string, object> _properties;

        public VisualQuality()
        {
            _properties = new Dictionary<string, object>();
        }

        [DataMember]
        public StateDefault State
        {
            // Reading State before it is assigned throws KeyNotFoundException, because this getter
            // has no fallback.
            get { return (StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        /// <summary>
        /// Specify the visual quality of images
        /// </summary>
        [Description("SettingParameter")]
        [DataMember]
        public EnumVisualQuality Value
        {
            get
            {
                if (!_properties.ContainsKey("Value"))
                {
                    // Medium is returned while no value is stored, matching the metadata's
                    // "default" string. The dictionary is left unchanged.
                    return EnumVisualQuality.Medium;
                }
                return (EnumVisualQuality)_properties["Value"];
            }
            // Any EnumVisualQuality is stored without a range check, including an integer cast to
            // the enum that matches no named member.
            set { _properties["Value"] = value; }
        }

        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // The RelatedSettings entry points to AllowVisuallyLosslessCompression, whose own
            // metadata points back to this setting.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) { { "ObrotroCategory", "ICA\\VisualDisplay" }, { "enumerationType", "EnumVisualQuality" }, { "default", "Medium" }, { "EditUI", "SimpleEnumeration" }, { "sv", "P=XD,7.0,*,B;" }, { "RelatedSettings", "AllowVisuallyLosslessCompression" }, { "NamePrefix", "GraphicsPolicies" }, { "Template.Parameter.phase", "$cpt:Phase.User" }, { "Template.Parameter.path", "GraphicsPolicies" }, { "Template.Parameter.name", "VisualQuality" }, { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric" }, { "Template.InternalName", "VisualQuality" } };
        }
    }
}
