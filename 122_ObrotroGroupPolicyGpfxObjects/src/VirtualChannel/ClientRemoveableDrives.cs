/*
 * Holds one allow/deny setting as a StateAllowed under the "State" key of a private dictionary,
 * and a static table of descriptive strings. ExternalName keeps the class spelling, and both
 * template entries use AllowRemoveableDrives, the name AutoConnectDrives includes among its
 * related settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects.VirtualChannel
{
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class ClientRemoveableDrives
    {

        public ClientRemoveableDrives()
        {
            // Starts empty, so State must be set once before any read.
            _properties = new Dictionary<string, object>();
        }

        [Description("SettingParameter")]
        [DataMember]
        public StateAllowed State
        {
            // The indexer throws KeyNotFoundException if no "State" entry exists; each set
            // replaces the previous value.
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
            // Builds a fresh case-insensitive dictionary per call; RelatedSettings is one string
            // naming AllowDriveRedir and AutoConnectDrives, split by a semicolon.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
                { "ObrotroCategory", @"ICA\FileRedirection" },
                { "default", @"true" },
                { "ExternalName", @"ClientRemoveableDrives" },
                { "sv", @"P=XA;P=XD,*,*,B;" },
                { "RelatedSettings", @"AllowDriveRedir;AutoConnectDrives" },
                { "NamePrefix", @"CDMPolicies" },
                { "Template.Parameter.phase", @"$gpfx:Phase.User" },
                { "Template.Parameter.path", @"CdmPolicies" },
                { "Template.Parameter.name", @"AllowRemoveableDrives" },
                { "Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny" },
                { "Template.InternalName", @"AllowRemoveableDrives" },
            };
        }
    }
}
