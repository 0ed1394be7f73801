/*
 * Holds one allow/deny setting as a StateAllowed in a private dictionary keyed "State", plus a
 * static descriptive table. The class name is kept as ExternalName, while both template entries
 * use AllowCdromDrives, the name listed by AutoConnectDrives.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects.VirtualChannel
{
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class ClientOpticalDrives
    {

        public ClientOpticalDrives()
        {
            // Empty at construction; State is unset until assigned.
            _properties = new Dictionary<string, object>();
        }

        [Description("SettingParameter")]
        [DataMember]
        public StateAllowed State
        {
            // Reading State first throws KeyNotFoundException; once set, the getter unboxes the
            // stored StateAllowed.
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
            // A new OrdinalIgnoreCase dictionary per call, so "Template.InternalName" and
            // "template.internalname" find the same entry.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
                { "ObrotroCategory", @"ICA\FileRedirection" },
                { "default", @"true" },
                { "ExternalName", @"ClientOpticalDrives" },
                { "sv", @"P=XA;P=XD,*,*,B;" },
                { "RelatedSettings", @"AllowDriveRedir;AutoConnectDrives" },
                { "NamePrefix", @"CDMPolicies" },
                { "Template.Parameter.phase", @"$gpfx:Phase.User" },
                { "Template.Parameter.path", @"CdmPolicies" },
                { "Template.Parameter.name", @"AllowCdromDrives" },
                { "Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny" },
                { "Template.InternalName", @"AllowCdromDrives" },
            };
        }
    }
}
