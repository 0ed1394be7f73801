/*
 * Holds one on/off setting as a State value under the "State" key of a private dictionary, and
 * supplies a static table describing it. Its template name UseAsyncWrites differs from the class
 * name, which appears instead as ExternalName.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects.VirtualChannel
{
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class AsynchronousWrites
    {

        public AsynchronousWrites()
        {
            // Empty until State is assigned.
            _properties = new Dictionary<string, object>();
        }

        [Description("SettingParameter")]
        [DataMember]
        public State State
        {
            // Throws KeyNotFoundException if read before the first set; the cast expects the boxed
            // State that the setter stored.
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
            // Each call returns a new case-insensitive dictionary; "default" is the text "false".
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
                { "ObrotroCategory", @"ICA\FileRedirection" },
                { "default", @"false" },
                { "UI_EnabledDisabled", string.Empty },
                { "ExternalName", @"AsynchronousWrites" },
                { "sv", @"P=XA;P=XD,*,*,B;" },
                { "RelatedSettings", @"AllowDriveRedir" },
                { "NamePrefix", @"CDMPolicies" },
                { "Template.Parameter.phase", @"$gpfx:Phase.User" },
                { "Template.Parameter.path", @"CdmPolicies" },
                { "Template.Parameter.name", @"UseAsyncWrites" },
                { "Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny" },
                { "Template.InternalName", @"UseAsyncWrites" },
            };
        }
    }
}
