using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using Obrotro.Diagnostics.Tracing;

namespace Obrotro.GroupPolicy.GpfxObjects.Graphics
{
    /// <summary>
    /// Enable HDX Framehawk, to enhance the display of Windows applications and desktops accessed on laptops and tablets connecting over wired and wireless networks that incur transient loss, latency, and jitter.
    /// </summary>
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class EnableFramehawkDisplayChannel
    {
        /// <summary>
        /// Holds State once it has been assigned.
        /// </summary>
        private readonly Dictionary<string, object> _properties;

        public EnableFramehawkDisplayChannel()
        {
            _properties = new Dictionary<string, object>();
        }

        /// <summary>
        /// Enable HDX Framehawk, to enhance the display of Windows applications and desktops accessed on laptops and tablets connecting over wired and wireless networks that incur transient loss, latency, and jitter
        /// </summary>
        [Description("SettingParameter")]
        [DataMember]
        public State State
        {
            // Throws KeyNotFoundException if State is read before it has been assigned.
            get { return (State)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        /// <summary>
        /// Performs no checks. The port range is validated by FramehawkDisplayChannelPortRange
        /// instead.
        /// </summary>
        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // Template path is FramehawkPolicies rather than GraphicsPolicies. This setting is
            // paired with FramehawkDisplayChannelPortRange.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) { { "ObrotroCategory", "ICA\\Graphics\\Framehawk" }, { "default", "false" }, { "UI_EnabledDisabled", string.Empty }, { "sv", "P=XD,7.6,7.20,B;" }, { "RelatedSettings", "FramehawkDisplayChannelPortRange" }, { "NamePrefix", "GraphicsPolicies" }, { "Template.Parameter.phase", "$cpt:Phase.User" }, { "Template.Parameter.path", "FramehawkPolicies" }, { "Template.Parameter.name", "EnableFramehawkDisplayChannel" }, { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny" }, { "Template.InternalName", "EnableFramehawkDisplayChannel" } };
        }
    }
}
