/*
 * Holds an enumerated setting, a StateDefault plus a SelectionUpdateModeEnum Value, in a private
 * dictionary under "State" and "Value". Its metadata equals that of ClipboardSelectionUpdateMode
 * except for the names, and each of the two lists the other in RelatedSettings. The
 * "SettingParameter" description sits on Value, so Value rather than State is marked as the
 * parameter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects.VirtualChannel
{
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class PrimarySelectionUpdateMode
    {

        public PrimarySelectionUpdateMode()
        {
            // Empty until a setter runs; only Value has a fallback.
            _properties = new Dictionary<string, object>();
        }

        [DataMember]
        public StateDefault State
        {
            get { return (StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        [Description("SettingParameter")]
        [DataMember]
        public SelectionUpdateModeEnum Value
        {
            // Returns AllUpdatesAllowed while no value is stored, without storing it; a set
            // accepts any SelectionUpdateModeEnum value as given.
            get { return _properties.ContainsKey("Value") ? (SelectionUpdateModeEnum)_properties["Value"] : SelectionUpdateModeEnum.AllUpdatesAllowed; }
            set { _properties["Value"] = value; }
        }

        public void Validate()
        {
        }

        private readonly Dictionary<string, object> _properties;

        // returns metadata associated with this setting as a dictionary
        public static Dictionary<string, string> ReadMetadata()
        {
            // A new OrdinalIgnoreCase dictionary each call; "default" names the enum member as
            // text, matching the getter's fallback.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
                { "ObrotroCategory", @"ICA" },
                { "enumerationType", @"SelectionUpdateModeEnum" },
                { "default", @"AllUpdatesAllowed" },
                { "EditUI", @"SimpleEnumeration" },
                { "sv", @"P=XD,*,*,B" },
                { "RelatedSettings", @"ClipboardSelectionUpdateMode" },
                { "NamePrefix", @"VCPolicies" },
                { "Template.Parameter.phase", @"$gpfx:Phase.User" },
                { "Template.Parameter.path", @"VCPolicies" },
                { "Template.Parameter.name", @"PrimarySelectionUpdateMode" },
                { "Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric" },
                { "Template.InternalName", @"PrimarySelectionUpdateMode" },
            };
        }
    }
}
