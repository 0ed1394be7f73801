/*
 * Models an allow/deny setting holding only a StateAllowed State in a private dictionary keyed by
 * property name. ReadMetadata lists its category, default, template strings and two related
 * settings separated by a semicolon, with the template phase set to Machine.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;




namespace Obrotro.GroupPolicy.GpfxObjects.MultiMedia
{
    [Description("ObrotroGpfxSetting"), DataContract]
    public sealed class UDPAudioOnServer
    {
        /// <summary>
        /// Per-instance storage; the State key exists only after the setter has run.
        /// </summary>
        private readonly Dictionary<string, object> _properties;

        public UDPAudioOnServer()
        {
            _properties = new Dictionary<string, object>();
        }


        [Description("SettingParameter"), DataMember]
        public StateAllowed State
        {
            // Reading State before it is set throws KeyNotFoundException.
            get { return (StateAllowed)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        public void Validate()
        {
                    }

        public static Dictionary<string, string> ReadMetadata()
        {
            // Created anew per call with case-insensitive keys, so the caller owns the returned
            // dictionary.
            var metadata = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                { "ObrotroCategory", "ICA\\MSI" },
                { "default", "true" },
                { "sv", "P=XD,7.0,*,M;" },
                { "RelatedSettings", "RtpAudioPortRange;AllowRtpAudio" },
                { "NamePrefix", "MultimediaPolicies" },
                { "Template.Parameter.phase", "$gpfx:Phase.Machine" },
                { "Template.Parameter.path", "MultimediaPolicies" },
                { "Template.Parameter.name", "UDPAudioOnServer" },
                { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny" },
                { "Template.InternalName", "UDPAudioOnServer" }
            };

            return metadata;
        }
    }
}
