using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using Obrotro.Diagnostics.Tracing;

namespace Obrotro.GroupPolicy.GpfxObjects.Graphics
{
    /// <summary>
    /// Enabling this setting allows “visual quality” to be either visually lossless or build to lossless. If this setting is disabled or not configured “visual quality” can be either lossy or build to lossless.
    /// </summary>
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class AllowVisuallyLosslessCompression
    {
        /// <summary>
        /// Only State is stored, and it is present only after it has been assigned.
        /// </summary>
        private readonly Dictionary<string, object> _properties;

        public AllowVisuallyLosslessCompression()
        {
            _properties = new Dictionary<string, object>();
        }

        /// <summary>
        /// Enabling this setting allows “visual quality” to be either visually lossless or build to lossless. If this setting is disabled or not configured “visual quality” can be either lossy or build to lossless
        /// </summary>
        [Description("SettingParameter")]
        [DataMember]
        public State State
        {
            // Reading State unset throws. The metadata default "false" is not applied by this
            // getter.
            get { return (State)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        /// <summary>
        /// Nothing to validate for an on/off setting.
        /// </summary>
        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // RelatedSettings points back to VisualQuality, which names this setting in its own
            // RelatedSettings.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) { { "ObrotroCategory", "ICA\\Graphics" }, { "default", "false" }, { "UI_EnabledDisabled", string.Empty }, { "sv", "P=XD,7.6,*,B;" }, { "RelatedSettings", "VisualQuality" }, { "NamePrefix", "GraphicsPolicies" }, { "Template.Parameter.phase", "$cpt:Phase.User" }, { "Template.Parameter.path", "GraphicsPolicies" }, { "Template.Parameter.name", "AllowVisuallyLosslessCompression" }, { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny" }, { "Template.InternalName", "AllowVisuallyLosslessCompression" } };
        }
    }
}
