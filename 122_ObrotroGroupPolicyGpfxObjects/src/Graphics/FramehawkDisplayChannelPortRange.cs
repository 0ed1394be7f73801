using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using Obrotro.Diagnostics.Tracing;

namespace Obrotro.GroupPolicy.GpfxObjects.Graphics
{
    /// <summary>
    /// Configure the range of UDP ports that Framehawk uses to send audio and video content from the Virtual Delivery Agent (VDA) endpoints to the Obrotro Workspace app endpoints. The port range must match with the range configured for the Framehawk Display channel in the Obrotro Workspace app endpoints. 
    /// </summary>
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class FramehawkDisplayChannelPortRange
    {
        /// <summary>
        /// Value is absent until it is assigned, and then the getter returns the default port
        /// range.
        /// </summary>
        private readonly Dictionary<string, object> _properties;

        public FramehawkDisplayChannelPortRange()
        {
            _properties = new Dictionary<string, object>();            
        }

        [DataMember]
        public StateDefault State
        {
            // Throws KeyNotFoundException if State is read unset. Validate reads State, so State
            // must be set before Validate is called.
            get { return (StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        /// <summary>
        /// Configure the range of UDP ports that Framehawk uses to send audio and video content from the Virtual Delivery Agent (VDA) endpoints to the Obrotro Workspace app endpoints. The port range must match with the range configured for the Framehawk Display channel in the Obrotro Workspace app endpoints
        /// </summary>
        [Description("SettingParameter")]
        [DataMember]
        public string Value
        {
            get
            {
                if (!_properties.ContainsKey("Value"))
                {
                    // The unset default "3224,3324" must match the "default" metadata entry. It is
                    // stored as a comma-separated string.
                    return "3224,3324";
                }
                return (string)_properties["Value"];
            }
            set
            {
                // Every assignment goes through the same validator as both Validate methods, so an
                // invalid string is never stored.
                if (!Validators.IsRtpAudioPortRangeValid(value))
                {
                    throw new InvalidOperationException(Resources.Graphics.FramehawkDisplayChannelPortRange_ValidationMessage);
                }
                _properties["Value"] = value;
            }
        }

        /// <summary>
        /// Only checks Value when State is Enabled. Other states pass regardless of Value. If Value
        /// is unset, the default range is checked.
        /// </summary>
        public void Validate()
        {
            // State is read first, so an unset State throws KeyNotFoundException before Value is
            // checked.
            if (State == StateDefault.Enabled && !Validators.IsRtpAudioPortRangeValid(Value))
            {
                throw new InvalidOperationException(Resources.Graphics.FramehawkDisplayChannelPortRange_ValidationMessage);
            }
        }

        /// <summary>
        /// Checks a candidate string without touching any instance, for example input typed in the
        /// editor.
        /// </summary>
        public static void Validate(string inputValue)
        {
            if (!Validators.IsRtpAudioPortRangeValid(inputValue))
            {
                // The message is looked up by name through ResourceManager, not through the typed
                // accessor. The name must match the resource key.
                throw new InvalidOperationException(Resources.Graphics.ResourceManager.GetString("FramehawkDisplayChannelPortRange_ValidationMessage"));
            }
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // ValidationExpression is an expression held as text, and #ValueToValidate# is
            // replaced by the "Value" entry. It must mirror the check used in the setter.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) { { "ObrotroCategory", "ICA\\Graphics\\Framehawk" }, { "default", "3224,3324" }, { "ValueToValidate", "Value" }, { "ValidationExpression", "!Validators.IsRtpAudioPortRangeValid(#ValueToValidate#)" }, { "ValidationMessage", "Resources.Graphics.FramehawkDisplayChannelPortRange_ValidationMessage" }, { "sv", "P=XD,7.6,7.20,B;" }, { "RelatedSettings", "EnableFramehawkDisplayChannel" }, { "NamePrefix", "GraphicsPolicies" }, { "Template.Parameter.phase", "$cpt:Phase.Machine" }, { "Template.Parameter.path", "FramehawkPolicies" }, { "Template.Parameter.name", "FramehawkDisplayChannelPortRange" }, { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString" }, { "Template.InternalName", "FramehawkDisplayChannelPortRange" } };
        }
    }
}
