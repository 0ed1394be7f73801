/*
 * Holds one on/off setting as a State under the "State" key of a private dictionary, with a static
 * descriptive table. Its RelatedSettings lists drive settings by template name, for example
 * AllowFixedDrives, which is the Template.InternalName of ClientFixedDrives rather than a class
 * name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects.VirtualChannel
{
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class AutoConnectDrives
    {

        public AutoConnectDrives()
        {
            // Starts empty, so State has to be set before anything reads it.
            _properties = new Dictionary<string, object>();
        }

        [Description("SettingParameter")]
        [DataMember]
        public State State
        {
            // The indexer throws KeyNotFoundException when "State" is absent; assigning replaces
            // any earlier value.
            get { return (State)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        public void Validate()
        {
        }

        private readonly Dictionary<string, object> _properties;

        // returns metadata associated with this setting as a dictionary
        public static Dictionary<string, string> ReadMetadata()
        {
            // A new dictionary on each call; the six related names are stored as one
            // semicolon-separated string.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
                { "ObrotroCategory", @"ICA\FileRedirection" },
                { "default", @"true" },
                { "UI_EnabledDisabled", string.Empty },
                { "sv", @"P=XA;P=XD,*,*,B;" },
                { "RelatedSettings", @"AllowDriveRedir;AllowFloppyDrives;AllowCdromDrives;AllowFixedDrives;AllowNetworkDrives;AllowRemoveableDrives" },
                { "NamePrefix", @"CDMPolicies" },
                { "Template.Parameter.phase", @"$gpfx:Phase.User" },
                { "Template.Parameter.path", @"CdmPolicies" },
                { "Template.Parameter.name", @"AutoConnectDrives" },
                { "Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny" },
                { "Template.InternalName", @"AutoConnectDrives" },
            };
        }
    }
}
