/*
 * Models one allow/deny setting as a sealed data-contract class. Its State value lives in a
 * private dictionary keyed by property name, and the static ReadMetadata returns a table of
 * descriptive strings about the setting.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;




namespace Obrotro.GroupPolicy.GpfxObjects.MultiMedia
{
    [Description("ObrotroGpfxSetting"), DataContract]
    public sealed class AllowRtpAudio
    {
        private readonly Dictionary<string, object> _properties;

        public AllowRtpAudio()
        {
            _properties = new Dictionary<string, object>();
        }


        [Description("SettingParameter"), DataMember]
        public State State
        {
            // Reading State before it has been set throws KeyNotFoundException, because only the
            // setter adds the "State" key.
            get { return (State)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        public void Validate()
        {
                    }

        public static Dictionary<string, string> ReadMetadata()
        {
            // A new case-insensitive dictionary is built on every call, so callers may edit the
            // result freely, and a lookup of "DEFAULT" finds the "default" entry.
            var metadata = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                { "ObrotroCategory", "ICA\\Audio" },
                { "default", "true" },
                { "UI_EnabledDisabled", string.Empty },
                { "sv", "P=XD,5.2,*,B;" },
                { "NamePrefix", "MultimediaPolicies" },
                { "Template.Parameter.phase", "$gpfx:Phase.User" },
                { "Template.Parameter.path", "MultimediaPolicies" },
                { "Template.Parameter.name", "AllowRtpAudio" },
                { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny" },
                { "Template.InternalName", "AllowRtpAudio" }
            };

            return metadata;
        }
    }
}
