/*
 * Holds one allow/deny setting as a StateAllowed under the "State" key of a private dictionary,
 * with a static metadata table independent of any instance. It differs from AllowFileUpload and
 * AllowFileDownload only in its own names and in listing those two as related settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects.VirtualChannel
{
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class AllowFileTransfer
    {

        public AllowFileTransfer()
        {
            // Empty at first, so the State getter depends on the setter having stored a value.
            _properties = new Dictionary<string, object>();
        }

        [Description("SettingParameter")]
        [DataMember]
        public StateAllowed State
        {
            // Throws KeyNotFoundException when no "State" entry exists yet; a set replaces any
            // earlier value rather than adding a second one.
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
            // Returns a fresh, case-insensitive dictionary each call; RelatedSettings is one
            // string with names separated by semicolons, here "AllowFileUpload;AllowFileDownload".
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
                { "ObrotroCategory", @"ICA\FileRedirection" },
                { "default", @"true" },
                { "secureDefault", @"false" },
                { "sv", @"P=XD,7.7,*,B" },
                { "RelatedSettings", @"AllowFileUpload;AllowFileDownload" },
                { "NamePrefix", @"IOPolicies" },
                { "Template.Parameter.phase", @"$gpfx:Phase.User" },
                { "Template.Parameter.path", @"IO" },
                { "Template.Parameter.name", @"AllowFileTransfer" },
                { "Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny" },
                { "Template.InternalName", @"AllowFileTransfer" },
            };
        }
    }
}
