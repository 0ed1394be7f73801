/*
 * Models a policy setting that pairs a State with an enumerated audio quality Value, both stored
 * by name in a private dictionary. ReadMetadata returns the setting's descriptive strings. Its
 * "default" entry, "High", names the same member that the Value getter falls back to, so the two
 * have to be kept in step by hand.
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
    public sealed class AudioQuality
    {
        /// <summary>
        /// Holds only keys that have been assigned; each getter decides what an absent key means.
        /// </summary>
        private readonly Dictionary<string, object> _properties;

        public AudioQuality() { _properties = new Dictionary<string, object>(); }

        [DataMember]
        public StateDefault State
        {
            // Unlike Value, State has no fallback and throws KeyNotFoundException if it is read
            // before being set.
            get { return (StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        [Description("SettingParameter")]
        [DataMember]
        public AudioQualityOption Value
        {
            get
            {
                // An unset Value reads as AudioQualityOption.High without being stored, so the
                // dictionary has no "Value" key until the setter runs.
                if (!_properties.ContainsKey("Value"))
                    return AudioQualityOption.High;
                else
                    return (AudioQualityOption)_properties["Value"];
            }
            set { _properties["Value"] = value; }
        }

        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            var __localMetadata = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            __localMetadata["ObrotroCategory"] = "ICA\\Audio";
            __localMetadata["default"] = "High";
            __localMetadata["enumerationType"] = "EnumSoundQuality";
            __localMetadata["EditUI"] = "SimpleEnumeration";
            __localMetadata["ExternalName"] = "AudioQuality";
            __localMetadata["sv"] = "P=XA;P=XD,*,*,B;";
            __localMetadata["RelatedSettings"] = "LimitAudioBw;LimitAudioBwPercent";
            __localMetadata["NamePrefix"] = "MultimediaPolicies";
            __localMetadata["Template.Parameter.phase"] = "$gpfx:Phase.User";
            __localMetadata["Template.Parameter.path"] = "MultimediaPolicies";
            __localMetadata["Template.Parameter.name"] = "SoundQuality";
            __localMetadata["Template.EditUI"] = "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric";
            __localMetadata["Template.InternalName"] = "SoundQuality";

            return __localMetadata;
        }
    }
}
