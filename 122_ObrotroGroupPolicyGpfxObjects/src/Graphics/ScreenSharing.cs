using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using Obrotro.Diagnostics.Tracing;

namespace Obrotro.GroupPolicy.GpfxObjects.Graphics
{
    /// <summary>
    /// Specify to share a session to provide the same virtual desktop to multiple users simultaneously using HDX 3Dpro. Selecting 3Dpro in the Obrotro policy to configure user’s sessions also optimizes for 3D workloads for that policy.
    /// </summary>
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class ScreenSharing
    {
        /// <summary>
        /// Only State is kept in this map.
        /// </summary>
        private readonly Dictionary<string, object> _properties;

        public ScreenSharing()
        {
            _properties = new Dictionary<string, object>();
        }

        /// <summary>
        /// Specify to share a session to provide the same virtual desktop to multiple users simultaneously using HDX 3Dpro. Selecting 3Dpro in the Obrotro policy to configure user’s sessions also optimizes for 3D workloads for that policy
        /// </summary>
        [Description("SettingParameter")]
        [DataMember]
        public State State
        {
            // Reading State before it is set throws KeyNotFoundException.
            get { return (State)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        /// <summary>
        /// Performs no checks for an on/off setting.
        /// </summary>
        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // RelatedSettings points to DisplayLosslessIndicator.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) { { "ObrotroCategory", "ICA\\Graphics" }, { "default", "false" }, { "UI_EnabledDisabled", string.Empty }, { "sv", "P=XD,7.32,*,B;" }, { "RelatedSettings", "DisplayLosslessIndicator" }, { "NamePrefix", "GraphicsPolicies" }, { "Template.Parameter.phase", "$cpt:Phase.User" }, { "Template.Parameter.path", "GraphicsPolicies" }, { "Template.Parameter.name", "ScreenSharing" }, { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny" }, { "Template.InternalName", "ScreenSharing" } };
        }
    }
}
