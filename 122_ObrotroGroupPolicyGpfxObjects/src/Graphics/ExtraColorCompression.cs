using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using Obrotro.Diagnostics.Tracing;

namespace Obrotro.GroupPolicy.GpfxObjects.Graphics
{
    /// <summary>
    /// Specify to use extra color compression. Enabling this setting causes the Desktop virtualization server to perform an extra compression sweep over any changed regions, rather than simply sending changes. Enable this setting if you are using very low bandwidth connections (less than 500 kbps).
    /// </summary>
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class ExtraColorCompression
    {
        /// <summary>
        /// State is the only property held in this map.
        /// </summary>
        private readonly Dictionary<string, object> _properties;

        public ExtraColorCompression()
        {
            _properties = new Dictionary<string, object>();
        }

        /// <summary>
        /// Specify to use extra color compression. Enabling this setting causes the Desktop virtualization server to perform an extra compression sweep over any changed regions, rather than simply sending changes. Enable this setting if you are using very low bandwidth connections (less than 500 kbps)
        /// </summary>
        [Description("SettingParameter")]
        [DataMember]
        public State State
        {
            // Throws KeyNotFoundException if State is read before it is set. The "default"
            // metadata "false" is not applied here.
            get { return (State)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        /// <summary>
        /// Performs no checks, since any State is accepted.
        /// </summary>
        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // UI_EnabledDisabled is present with an empty value. Its presence alone is what
            // carries meaning. RelatedSettings links to UseVideoCodecForCompression.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) { { "ObrotroCategory", "ICA\\VisualDisplay\\StillImages" }, { "LegacyName0", "ICA\\Graphics\\ImageCompression\\ExtraColorCompression" }, { "default", "false" }, { "UI_EnabledDisabled", string.Empty }, { "sv", "P=XA;P=XD,*,*,B;" }, { "RelatedSettings", "UseVideoCodecForCompression" }, { "NamePrefix", "GraphicsPolicies" }, { "Template.Parameter.phase", "$cpt:Phase.User" }, { "Template.Parameter.path", "GraphicsPolicies" }, { "Template.Parameter.name", "ExtraColorCompression" }, { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny" }, { "Template.InternalName", "ExtraColorCompression" } };
        }
    }
}
