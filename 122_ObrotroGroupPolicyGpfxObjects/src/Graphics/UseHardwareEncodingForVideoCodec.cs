using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using Obrotro.Diagnostics.Tracing;

namespace Obrotro.GroupPolicy.GpfxObjects.Graphics
{
    /// <summary>
    /// When using video codec for simple graphics, specify whether to use hardware encoding. Using hardware encoding reduces CPU utilization on the server.
    /// </summary>
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class UseHardwareEncodingForVideoCodec
    {
        /// <summary>
        /// Only State is stored here.
        /// </summary>
        private readonly Dictionary<string, object> _properties;

        public UseHardwareEncodingForVideoCodec()
        {
            _properties = new Dictionary<string, object>();
        }

        /// <summary>
        /// When using video codec for simple graphics, specify whether to use hardware encoding. Using hardware encoding reduces CPU utilization on the server
        /// </summary>
        [Description("SettingParameter")]
        [DataMember]
        public State State
        {
            // Throws KeyNotFoundException if State is read unset. The default "true" exists only
            // in the metadata.
            get { return (State)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        /// <summary>
        /// Performs no checks for this on/off setting.
        /// </summary>
        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // The sv value lists two entries separated by ';', and unlike most other settings
            // there is no trailing ';'.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) { { "ObrotroCategory", "ICA\\Graphics" }, { "default", "true" }, { "UI_EnabledDisabled", string.Empty }, { "sv", "P=XD,7.11,7.12,S;P=XD,7.13,*,B" }, { "RelatedSettings", "UseVideoCodecForCompression" }, { "NamePrefix", "GraphicsPolicies" }, { "Template.Parameter.phase", "$cpt:Phase.User" }, { "Template.Parameter.path", "GraphicsPolicies" }, { "Template.Parameter.name", "UseHardwareEncodingForVideoCodec" }, { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny" }, { "Template.InternalName", "UseHardwareEncodingForVideoCodec" } };
        }
    }
}
