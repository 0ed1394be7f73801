using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using Obrotro.Diagnostics.Tracing;

namespace Obrotro.GroupPolicy.GpfxObjects.Graphics
{
    /// <summary>
    /// Specify whether to enable the dynamic image preview feature, to display an image at a high quality.
    /// </summary>
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class DynamicPreview
    {
        /// <summary>
        /// State is the only stored entry.
        /// </summary>
        private readonly Dictionary<string, object> _properties;

        public DynamicPreview()
        {
            _properties = new Dictionary<string, object>();
        }

        /// <summary>
        /// Specify whether to enable the dynamic image preview feature, to display an image at a high quality
        /// </summary>
        [Description("SettingParameter")]
        [DataMember]
        public State State
        {
            // There is no fallback here. Reading an unset State throws, even though the metadata
            // default is "true".
            get { return (State)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        /// <summary>
        /// Performs no checks, since there is no value to range-check.
        /// </summary>
        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // Template name and InternalName "EnableDynamicPreview" differ from the class name.
            // ExternalName keeps "DynamicPreview". Phase is Machine.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) { { "ObrotroCategory", "ICA\\Graphics" }, { "default", "true" }, { "UI_EnabledDisabled", string.Empty }, { "ExternalName", "DynamicPreview" }, { "sv", "P=XA,6.5;P=XD,5.2,*,B;" }, { "NamePrefix", "GraphicsPolicies" }, { "Template.Parameter.phase", "$cpt:Phase.Machine" }, { "Template.Parameter.path", "GraphicsPolicies" }, { "Template.Parameter.name", "EnableDynamicPreview" }, { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny" }, { "Template.InternalName", "EnableDynamicPreview" } };
        }
    }
}
