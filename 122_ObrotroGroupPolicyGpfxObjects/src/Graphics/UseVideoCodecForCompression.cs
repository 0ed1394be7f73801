using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using Obrotro.Diagnostics.Tracing;

namespace Obrotro.GroupPolicy.GpfxObjects.Graphics
{
    /// <summary>
    /// Specify when to use the video codec for compression. When using a video codec, the whole desktop uses the same video codec and different color depth. The available color depths are those configurable within the Preferred Color Depth setting.
    /// </summary>
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class UseVideoCodecForCompression
    {
        /// <summary>
        /// Only assigned properties are present in this map.
        /// </summary>
        private readonly Dictionary<string, object> _properties;

        public UseVideoCodecForCompression()
        {
            _properties = new Dictionary<string, object>();
        }

        [DataMember]
        public StateDefault State
        {
            // Throws KeyNotFoundException if State is read before it has been set.
            get { return (StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        /// <summary>
        /// Specify when to use the video codec for compression. When using a video codec, the whole desktop uses the same video codec and different color depth. The available color depths are those configurable within the Preferred Color Depth setting.
        /// </summary>
        [Description("SettingParameter")]
        [DataMember]
        public EnumVideoCodecUsage Value
        {
            get
            {
                if (!_properties.ContainsKey("Value"))
                {
                    // UseVideoCodecIfPreferred must match the "default" metadata entry.
                    return EnumVideoCodecUsage.UseVideoCodecIfPreferred;
                }
                return (EnumVideoCodecUsage)_properties["Value"];
            }
            // Stores any EnumVideoCodecUsage without checking it, including undefined numeric
            // values.
            set { _properties["Value"] = value; }
        }

        /// <summary>
        /// Performs no checks, since the enumeration is accepted as given.
        /// </summary>
        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // Template.Parameter.name "VideoCodec" differs from InternalName, so renaming one does
            // not rename the other.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) { { "ObrotroCategory", "ICA\\Graphics" }, { "enumerationType", "EnumVideoCodecUsage" }, { "default", "UseVideoCodecIfPreferred" }, { "sv", "P=XD,7.6,*,B;" }, { "EditUI", "SimpleEnumeration" }, { "RelatedSettings", "PreferredColorDepthForSimpleGraphics" }, { "NamePrefix", "GraphicsPolicies" }, { "Template.Parameter.phase", "$cpt:Phase.User" }, { "Template.Parameter.path", "GraphicsPolicies" }, { "Template.Parameter.name", "VideoCodec" }, { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric" }, { "Template.InternalName", "UseVideoCodecForCompression" } };
        }
    }
}
