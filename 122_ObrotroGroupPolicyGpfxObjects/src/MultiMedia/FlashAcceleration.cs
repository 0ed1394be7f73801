/*
 * Represents an enabled/disabled policy setting typed with the State enumeration rather than
 * StateAllowed, and stores it in a private property dictionary. ReadMetadata supplies the
 * setting's descriptive strings. These include a "LegacyName0" path that differs from the current
 * category, and "RelatedSettings", which names other settings in a semicolon-separated list.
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
    public sealed class FlashAcceleration
    {
        /// <summary>
        /// Values are stored boxed and keyed by property name.
        /// </summary>
        private readonly Dictionary<string, object> _properties;

        public FlashAcceleration() { _properties = new Dictionary<string, object>(); }

        [Description("SettingParameter")]
        [DataMember]
        public State State
        {
            // Reading State before it is assigned throws KeyNotFoundException, because the getter
            // has no default.
            get { return (State)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // A new, case-insensitive dictionary is returned on each call, so a caller that edits
            // its copy affects no other caller.
            var __localMetadata = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            __localMetadata["ObrotroCategory"] = "ICA\\AdobeFlashDelivery\\HDXMediaStreamForFlash";
            __localMetadata["LegacyName0"] = "ICA\\Multimedia\\HDXMediaStreamForFlash\\FlashAcceleration";
            __localMetadata["default"] = "true";
            __localMetadata["UI_EnabledDisabled"] = string.Empty;
            __localMetadata["ExternalName"] = "FlashAcceleration";
            __localMetadata["sv"] = "P=XA,6.0,6.0;P=XD,5.0,5.0";
            __localMetadata["RelatedSettings"] = "HDXFlashUrlCompatibilityList;HDXFlashServerSideContentFetchingWhitelist";
            __localMetadata["NamePrefix"] = "MultimediaPolicies";
            __localMetadata["Template.Parameter.phase"] = "$gpfx:Phase.User";
            __localMetadata["Template.Parameter.path"] = "MultimediaPolicies";
            __localMetadata["Template.Parameter.name"] = "HDXFlashEnable";
            __localMetadata["Template.EditUI"] = "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny";
            __localMetadata["Template.InternalName"] = "HDXFlashEnable";

            return __localMetadata;
        }
    }
}
