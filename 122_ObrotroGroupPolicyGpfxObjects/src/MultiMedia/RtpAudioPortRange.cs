/*
 * Models a string setting holding a port range, with a StateDefault State and a string Value in a
 * private name-keyed dictionary. Every check delegates to Validators.IsRtpAudioPortRangeValid and
 * throws InvalidOperationException with the same localized message on failure. That covers the
 * Value setter, the instance Validate when State is Enabled, and the static Validate. Its metadata
 * sets the template phase to Machine rather than User.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;







using Obrotro.GroupPolicy.GpfxObjects.Resources;


namespace Obrotro.GroupPolicy.GpfxObjects.MultiMedia
{
    [Description("ObrotroGpfxSetting"), DataContract]
    public sealed class RtpAudioPortRange
    {
        private readonly Dictionary<string, object> _properties;

        public RtpAudioPortRange()
        {
            _properties = new Dictionary<string, object>();
        }

        /// <summary>
        /// The State property
        /// </summary>
        [DataMember]
        public StateDefault State
        {
            get { return (StateDefault) _properties["State"]; }
            set { _properties["State"] = value; }
        }


        [Description("SettingParameter"), DataMember]
        public string Value
        {
            get
            {
                // An unset Value reads as "16500,16509", the same text as the metadata default; it
                // is not stored.
                if (!(_properties.ContainsKey("Value")))
                  {  return "16500,16509"; }
                return (string)_properties["Value"];
            }

            set
            {
                // Rejected strings throw before storing, so the previous Value, or the fallback,
                // stays in effect.
                if (!Validators.IsRtpAudioPortRangeValid(value))
                {
                    throw new InvalidOperationException(Resources.MultiMedia.RtpAudioPortRange_ValidationMessage);
                }
                _properties["Value"] = value;
            }
        }

        public void Validate()
        {
            // Short-circuit: the validator runs only for an Enabled State, and State must already
            // be set, or KeyNotFoundException is thrown.
            if(this.State == StateDefault.Enabled && !Validators.IsRtpAudioPortRangeValid(Value))
            {
                throw new InvalidOperationException(Resources.MultiMedia.RtpAudioPortRange_ValidationMessage);
            }
        }

        public static void Validate(string inputValue)
        {
            if (!Validators.IsRtpAudioPortRangeValid(inputValue))
            {
                // Looks the message up by resource name through ResourceManager, the same resource
                // entry the setter reads.
                throw new InvalidOperationException(Resources.MultiMedia.ResourceManager.GetString("RtpAudioPortRange_ValidationMessage"));
            }
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            var metadata = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                { "ObrotroCategory", "ICA\\MSI" },
                { "default", "16500,16509" },
                { "ValueToValidate", "Value" },
                { "ValidationExpression", "!Validators.IsRtpAudioPortRangeValid(#ValueToValidate#)" },
                { "ValidationMessage", "Resources.MultiMedia.RtpAudioPortRange_ValidationMessage" },
                { "sv", "P=XD,5.2,*,B;" },
                { "NamePrefix", "MultimediaPolicies" },
                { "Template.Parameter.phase", "$gpfx:Phase.Machine" },
                { "Template.Parameter.path", "MultimediaPolicies" },
                { "Template.Parameter.name", "RtpAudioPortRange" },
                { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString" },
                { "Template.InternalName", "RtpAudioPortRange" }
            };

            return metadata;
        }
    }
}
