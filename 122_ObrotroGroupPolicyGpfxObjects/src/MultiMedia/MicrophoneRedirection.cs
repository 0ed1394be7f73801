/*
 * Represents an allow/deny policy setting: State is kept in a private property dictionary, and
 * ReadMetadata returns the setting's fixed descriptive strings. Besides "default", the metadata
 * carries a separate "secureDefault" entry with the opposite value. Its "RelatedSettings" entry
 * lists two other settings separated by a semicolon.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ComponentModel;
using Obrotro.GroupPolicy.GpfxObjects.Resources;

namespace Obrotro.GroupPolicy.GpfxObjects.MultiMedia
{
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class MicrophoneRedirection
    {
        /// <summary>
        /// Stores boxed values by property name for the getter and setter.
        /// </summary>
        private readonly Dictionary<string, object> _properties;

        public MicrophoneRedirection() { _properties = new Dictionary<string, object>(); }

        [Description("SettingParameter")]
        [DataMember]
        public StateAllowed State
        {
            // Throws KeyNotFoundException until State has been set once; neither metadata default
            // is applied here.
            get { return (StateAllowed)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // Each call builds a new dictionary with an ordinal, case-insensitive comparer, so
            // callers can edit the result freely.
            var __localMetadata = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            __localMetadata["ObrotroCategory"] = "ICA\\Audio";
            __localMetadata["default"] = "true";
            __localMetadata["secureDefault"] = "false";
            __localMetadata["ExternalName"] = "MicrophoneRedirection";
            __localMetadata["sv"] = "P=XA;P=XD,*,*,B;";
            __localMetadata["RelatedSettings"] = "LimitAudioBw;LimitAudioBwPercent";
            __localMetadata["NamePrefix"] = "MultimediaPolicies";
            __localMetadata["Template.Parameter.phase"] = "$gpfx:Phase.User";
            __localMetadata["Template.Parameter.path"] = "MultimediaPolicies";
            __localMetadata["Template.Parameter.name"] = "AllowMicrophoneRedir";
            __localMetadata["Template.EditUI"] = "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny";
            __localMetadata["Template.InternalName"] = "AllowMicrophoneRedir";

            return __localMetadata;
        }
    }
}
