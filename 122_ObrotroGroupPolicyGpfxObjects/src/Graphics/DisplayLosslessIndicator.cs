using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using Obrotro.Diagnostics.Tracing;

namespace Obrotro.GroupPolicy.GpfxObjects.Graphics
{
    /// <summary>
    /// Specify whether users can have a visual indicator for transitions back to a lossless image or display any lossless images received during a session.
    /// </summary>
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class DisplayLosslessIndicator
    {
        /// <summary>
        /// Holds State after it has been assigned.
        /// </summary>
        private readonly Dictionary<string, object> _properties;

        public DisplayLosslessIndicator()
        {
            _properties = new Dictionary<string, object>();
        }

        /// <summary>
        /// Specify whether users can have a visual indicator for transitions back to a lossless image or display any lossless images received during a session
        /// </summary>
        [Description("SettingParameter")]
        [DataMember]
        public State State
        {
            // Throws KeyNotFoundException if State is read while unset. The default "false" exists
            // only in the metadata.
            get { return (State)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        /// <summary>
        /// Performs no checks.
        /// </summary>
        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // Lists two related settings, separated by ';'.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) { { "ObrotroCategory", "ICA\\Graphics" }, { "default", "false" }, { "UI_EnabledDisabled", string.Empty }, { "sv", "P=XD,7.16,*,B" }, { "RelatedSettings", "VisualQuality;AllowVisuallyLosslessCompression" }, { "NamePrefix", "GraphicsPolicies" }, { "Template.Parameter.phase", "$cpt:Phase.User" }, { "Template.Parameter.path", "GraphicsPolicies" }, { "Template.Parameter.name", "DisplayLosslessIndicator" }, { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny" }, { "Template.InternalName", "DisplayLosslessIndicator" } };
        }
    }
}
