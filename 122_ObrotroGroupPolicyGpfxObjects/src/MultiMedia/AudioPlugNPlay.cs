/*
 * Represents one allow/deny policy setting as a data-contract object. Its State lives in a private
 * property dictionary, while the static ReadMetadata gives callers the fixed strings that describe
 * the setting, such as its category, default and template names. The two parts share no state.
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
    public sealed class AudioPlugNPlay
    {
        /// <summary>
        /// Keyed by property name with boxed values, so each getter casts the stored object back to
        /// the declared type.
        /// </summary>
        private readonly Dictionary<string, object> _properties;

        public AudioPlugNPlay() { _properties = new Dictionary<string, object>(); }

        [Description("SettingParameter")]
        [DataMember]
        public StateAllowed State
        {
            // There is no fallback here: reading State before it has been assigned throws
            // KeyNotFoundException.
            get { return (StateAllowed)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // A new dictionary is built on every call and compares keys ordinally, ignoring case,
            // so a lookup of "DEFAULT" finds "default".
            var __localMetadata = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            __localMetadata["ObrotroCategory"] = "ICA\\Audio";
            __localMetadata["default"] = "true";
            __localMetadata["ExternalName"] = "AudioPlugNPlay";
            __localMetadata["sv"] = "P=XA;P=XD,7.0,*,M;";
            __localMetadata["NamePrefix"] = "MultimediaPolicies";
            __localMetadata["Template.Parameter.phase"] = "$gpfx:Phase.User";
            __localMetadata["Template.Parameter.path"] = "MultimediaPolicies";
            __localMetadata["Template.Parameter.name"] = "EnableAudioPlugNPlay";
            __localMetadata["Template.EditUI"] = "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny";
            __localMetadata["Template.InternalName"] = "EnableAudioPlugNPlay";

            return __localMetadata;
        }
    }
}
