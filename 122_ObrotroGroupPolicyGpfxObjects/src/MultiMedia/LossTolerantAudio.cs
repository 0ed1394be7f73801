/*
 * Describes an allow/deny policy setting whose State sits in a private property dictionary, with
 * ReadMetadata returning its fixed descriptive strings. Among the settings here, its metadata is
 * the only one with a "DependsOn" entry, which names another setting.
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
    public sealed class LossTolerantAudio
    {
        /// <summary>
        /// Boxed values are keyed by property name, and the getter casts them back.
        /// </summary>
        private readonly Dictionary<string, object> _properties;

        public LossTolerantAudio() { _properties = new Dictionary<string, object>(); }

        [Description("SettingParameter")]
        [DataMember]
        public StateAllowed State
        {
            // There is no default: reading State before assigning it throws KeyNotFoundException.
            get { return (StateAllowed)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // A new, case-insensitive dictionary is built on each call. Its "default" is "false",
            // while the getter itself supplies no default.
            var __localMetadata = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            __localMetadata["ObrotroCategory"] = "ICA\\Audio";
            __localMetadata["default"] = "false";
            __localMetadata["sv"] = "P=XD,7.41,*,B;";
            __localMetadata["DependsOn"] = "HDXAdaptiveTransport";
            __localMetadata["NamePrefix"] = "MultimediaPolicies";
            __localMetadata["Template.Parameter.phase"] = "$gpfx:Phase.User";
            __localMetadata["Template.Parameter.path"] = "MultimediaPolicies";
            __localMetadata["Template.Parameter.name"] = "LossTolerantAudio";
            __localMetadata["Template.EditUI"] = "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny";
            __localMetadata["Template.InternalName"] = "LossTolerantAudio";

            return __localMetadata;
        }
    }
}
