using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using Obrotro.Diagnostics.Tracing;

namespace Obrotro.GroupPolicy.GpfxObjects.Graphics
{
    /// <summary>
    /// Specify to prefer availability of 3Dpro graphics API (for example, OpenGL and DirectX) in hosted applications and desktops over bandwidth efficiency.
    /// </summary>
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class OptimizeFor3dWorkload
    {
        /// <summary>
        /// Holds State once it has been assigned.
        /// </summary>
        private readonly Dictionary<string, object> _properties;

        public OptimizeFor3dWorkload()
        {
            _properties = new Dictionary<string, object>();
        }

        /// <summary>
        /// Specify to prefer availability of 3Dpro graphics API (for example, OpenGL and DirectX) in hosted applications and desktops over bandwidth efficiency
        /// </summary>
        [Description("SettingParameter")]
        [DataMember]
        public State State
        {
            // Reading State unset throws KeyNotFoundException. The metadata default "false" is not
            // applied here.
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
            // RelatedSettings separates two setting names with ';'.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) { { "ObrotroCategory", "ICA\\Graphics" }, { "default", "false" }, { "UI_EnabledDisabled", string.Empty }, { "sv", "P=XD,7.16,*,B" }, { "RelatedSettings", "UseVideoCodecForCompression;DisplayLosslessIndicator" }, { "NamePrefix", "GraphicsPolicies" }, { "Template.Parameter.phase", "$cpt:Phase.User" }, { "Template.Parameter.path", "GraphicsPolicies" }, { "Template.Parameter.name", "OptimizeFor3dWorkload" }, { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny" }, { "Template.InternalName", "OptimizeFor3dWorkload" } };
        }
    }
}
