/*
 * Holds one on/off setting as a State under the "State" key of a private dictionary, and a static
 * table describing it. The class name, ExternalName and both template names are all
 * ReadOnlyMappedDrive, and the default is the text "false".
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects.VirtualChannel
{
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class ReadOnlyMappedDrive
    {

        public ReadOnlyMappedDrive()
        {
            // Starts empty; nothing is stored until State is set.
            _properties = new Dictionary<string, object>();
        }

        [Description("SettingParameter")]
        [DataMember]
        public State State
        {
            // Reading before a set throws KeyNotFoundException; a set replaces the single entry.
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
            // Each call builds its own case-insensitive dictionary, so one caller's changes do not
            // reach another.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
                { "ObrotroCategory", @"ICA\FileRedirection" },
                { "default", @"false" },
                { "UI_EnabledDisabled", string.Empty },
                { "ExternalName", @"ReadOnlyMappedDrive" },
                { "sv", @"P=XA,6.5;P=XD,5.2,*,B;" },
                { "RelatedSettings", @"AllowDriveRedir" },
                { "NamePrefix", @"CDMPolicies" },
                { "Template.Parameter.phase", @"$gpfx:Phase.User" },
                { "Template.Parameter.path", @"CdmPolicies" },
                { "Template.Parameter.name", @"ReadOnlyMappedDrive" },
                { "Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny" },
                { "Template.InternalName", @"ReadOnlyMappedDrive" },
            };
        }
    }
}
