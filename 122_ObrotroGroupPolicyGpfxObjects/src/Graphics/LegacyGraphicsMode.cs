using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using Obrotro.Diagnostics.Tracing;

namespace Obrotro.GroupPolicy.GpfxObjects.Graphics
{
    /// <summary>
    /// Specify whether to use DIB to render the output. Using DIB might require more network traffic, but is useful in cases  where layered windows are accessed using Wine compatibility layer.
    /// </summary>
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class LegacyGraphicsMode
    {
        /// <summary>
        /// Holds only the State entry once it has been assigned.
        /// </summary>
        private readonly Dictionary<string, object> _properties;

        public LegacyGraphicsMode()
        {
            _properties = new Dictionary<string, object>();
        }

        /// <summary>
        /// Specify whether to use DIB to render the output. Using DIB might require more network traffic, but is useful in cases  where layered windows are accessed using Wine compatibility layer
        /// </summary>
        [Description("SettingParameter")]
        [DataMember]
        public State State
        {
            // Throws KeyNotFoundException if State is read while unset. The "false" default exists
            // only in the metadata.
            get { return (State)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        /// <summary>
        /// No checks are needed, since this setting holds only a State.
        /// </summary>
        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // Phase is Machine, which means it is applied per machine rather than per user.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) { { "ObrotroCategory", "ICA\\Graphics" }, { "default", "false" }, { "UI_EnabledDisabled", string.Empty }, { "sv", "P=XD,7.0,7.15,B;" }, { "NamePrefix", "GraphicsPolicies" }, { "Template.Parameter.phase", "$cpt:Phase.Machine" }, { "Template.Parameter.path", "GraphicsPolicies" }, { "Template.Parameter.name", "LegacyGraphicsMode" }, { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny" }, { "Template.InternalName", "LegacyGraphicsMode" } };
        }
    }
}
