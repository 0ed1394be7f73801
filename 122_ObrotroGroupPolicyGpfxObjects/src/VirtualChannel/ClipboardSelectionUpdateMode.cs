/*
 * Holds an enumerated setting: a StateDefault and a SelectionUpdateModeEnum Value in a private
 * dictionary under "State" and "Value". Here the "SettingParameter" description marks Value, not
 * State, as the parameter. ReadMetadata names the enum type, gives the default as the member name
 * "AllUpdatesAllowed" that the getter also falls back to, and lists PrimarySelectionUpdateMode,
 * which lists this setting back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects.VirtualChannel
{
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class ClipboardSelectionUpdateMode
    {

        public ClipboardSelectionUpdateMode()
        {
            // Starts empty; State needs a set before a read, Value does not.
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
            // Without a stored value the getter returns AllUpdatesAllowed but does not store it;
            // the setter stores whatever enum value it is given, with no range check.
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
            // A new OrdinalIgnoreCase dictionary each call; "default" is text, so comparing it
            // with Value needs a parse or a ToString.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
                { "ObrotroCategory", @"ICA" },
                { "enumerationType", @"SelectionUpdateModeEnum" },
                { "default", @"AllUpdatesAllowed" },
                { "EditUI", @"SimpleEnumeration" },
                { "sv", @"P=XD,*,*,B" },
                { "RelatedSettings", @"PrimarySelectionUpdateMode" },
                { "NamePrefix", @"VCPolicies" },
                { "Template.Parameter.phase", @"$gpfx:Phase.User" },
                { "Template.Parameter.path", @"VCPolicies" },
                { "Template.Parameter.name", @"ClipboardSelectionUpdateMode" },
                { "Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric" },
                { "Template.InternalName", @"ClipboardSelectionUpdateMode" },
            };
        }
    }
}
