/*
 * Holds one allow/deny setting as a StateAllowed in a private dictionary keyed "State", alongside
 * a static table of descriptive strings. Template.Parameter.name and Template.InternalName both
 * equal the class name here, unlike several drive settings where they differ.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects.VirtualChannel
{
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class AllowFileUpload
    {

        public AllowFileUpload()
        {
            // Created empty; nothing is stored until State is assigned.
            _properties = new Dictionary<string, object>();
        }

        [Description("SettingParameter")]
        [DataMember]
        public StateAllowed State
        {
            // The getter throws KeyNotFoundException before the first set and unboxes the stored
            // object to StateAllowed after it.
            get { return (StateAllowed)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        public void Validate()
        {
        }

        private readonly Dictionary<string, object> _properties;

        // returns metadata associated with this setting as a dictionary
        public static Dictionary<string, string> ReadMetadata()
        {
            // A new OrdinalIgnoreCase dictionary per call; the "default" and "secureDefault"
            // entries are the text "true" and "false", not bool values.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
                { "ObrotroCategory", @"ICA\FileRedirection" },
                { "default", @"true" },
                { "secureDefault", @"false" },
                { "sv", @"P=XD,7.7,*,B" },
                { "RelatedSettings", @"AllowFileTransfer;AllowFileDownload" },
                { "NamePrefix", @"IOPolicies" },
                { "Template.Parameter.phase", @"$gpfx:Phase.User" },
                { "Template.Parameter.path", @"IO" },
                { "Template.Parameter.name", @"AllowFileUpload" },
                { "Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny" },
                { "Template.InternalName", @"AllowFileUpload" },
            };
        }
    }
}
