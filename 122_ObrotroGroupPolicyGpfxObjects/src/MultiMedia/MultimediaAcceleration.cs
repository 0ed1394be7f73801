/*
 * Defines an allow/deny policy setting whose State lives in a private property dictionary, while
 * ReadMetadata returns its fixed descriptive strings. Its template phase is "$gpfx:Phase.Machine"
 * rather than the user phase used by the audio settings. Its template name "EnableRAVE" appears in
 * the RelatedSettings of other settings in this folder.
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
    public sealed class MultimediaAcceleration
    {
        /// <summary>
        /// Boxed values are keyed by property name, and the State getter casts them back.
        /// </summary>
        private readonly Dictionary<string, object> _properties;

        public MultimediaAcceleration() { _properties = new Dictionary<string, object>(); }

        [Description("SettingParameter")]
        [DataMember]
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
            // Rebuilt on every call and case-insensitive, so "sv" and "SV" find the same entry.
            var __localMetadata = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            __localMetadata["ObrotroCategory"] = "ICA\\Multimedia";
            __localMetadata["default"] = "true";
            __localMetadata["ExternalName"] = "MultimediaAcceleration";
            __localMetadata["sv"] = "P=XA;P=XD,*,*,B;";
            __localMetadata["RelatedSettings"] = "UseDefaultBufferSize;RAVEBufferSize";
            __localMetadata["NamePrefix"] = "MultimediaPolicies";
            __localMetadata["Template.Parameter.phase"] = "$gpfx:Phase.Machine";
            __localMetadata["Template.Parameter.path"] = "MultimediaPolicies";
            __localMetadata["Template.Parameter.name"] = "EnableRAVE";
            __localMetadata["Template.EditUI"] = "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny";
            __localMetadata["Template.InternalName"] = "EnableRAVE";

            return __localMetadata;
        }
    }
}
