/*
 * Holds one on/off setting as a State in a private dictionary keyed "State", plus a static
 * metadata table. Unlike ClientFixedDrives and its sibling drive settings, which use "CDMPolicies"
 * and "CdmPolicies", it uses the "IOPolicies" prefix and "IO" path, and its template name
 * TryMapToClientDriveLetter differs from the class name kept as ExternalName.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects.VirtualChannel
{
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class ClientDriveLetterPreservation
    {

        public ClientDriveLetterPreservation()
        {
            // Empty at construction; State has no stored value yet.
            _properties = new Dictionary<string, object>();
        }

        [Description("SettingParameter")]
        [DataMember]
        public State State
        {
            // Reading before a set throws KeyNotFoundException; each set overwrites the single
            // entry.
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
            // A fresh OrdinalIgnoreCase dictionary per call, so lookups ignore key case and no two
            // callers receive the same instance.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
                { "ObrotroCategory", @"ICA\FileRedirection" },
                { "default", @"false" },
                { "UI_EnabledDisabled", string.Empty },
                { "ExternalName", @"ClientDriveLetterPreservation" },
                { "sv", @"P=XD,*,*,S;" },
                { "RelatedSettings", @"AllowDriveRedir" },
                { "NamePrefix", @"IOPolicies" },
                { "Template.Parameter.phase", @"$gpfx:Phase.User" },
                { "Template.Parameter.path", @"IO" },
                { "Template.Parameter.name", @"TryMapToClientDriveLetter" },
                { "Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny" },
                { "Template.InternalName", @"TryMapToClientDriveLetter" },
            };
        }
    }
}
