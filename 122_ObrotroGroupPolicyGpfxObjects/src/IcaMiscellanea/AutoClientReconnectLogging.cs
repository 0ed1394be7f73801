/*
 * Holds the policy setting for logging automatic reconnection events as a state plus an
 * AutoClientReconnectLoggingOption, both stored in a dictionary keyed by property name. When no
 * option was assigned, the getter answers DoNotLogAutoReconnectEvents; the state has no such
 * fallback. ReadMetadata returns the descriptive entries and, unlike the two other reconnect
 * settings here, lists no related settings.
 */
namespace Obrotro.GroupPolicy.GpfxObjects.IcaMiscellanea
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.Serialization;

    /// <summary>
    /// Setting for the logging of automatic client reconnection events.
    /// </summary>
    [DataContract, Description("ObrotroGpfxSetting")]
    public sealed class AutoClientReconnectLogging
    {
        /// <summary>
        /// Shared by State and Value; a key appears only after its setter runs.
        /// </summary>
        private readonly Dictionary<string, object> _properties;

        public AutoClientReconnectLogging()
        {
            _properties = new Dictionary<string, object>();
        }

        [DataMember]
        public StateDefault State
        {
            get
            {
                return (StateDefault)_properties["State"];
            }
            set
            {
                _properties["State"] = value;
            }
        }

        [DataMember, Description("SettingParameter")]
        public AutoClientReconnectLoggingOption Value
        {
            get
            {
                // A missing key means the option was never set, so a new instance yields
                // DoNotLogAutoReconnectEvents here. After an assignment, the stored value is
                // returned as it is.
                if (!_properties.ContainsKey("Value"))
                    return AutoClientReconnectLoggingOption.DoNotLogAutoReconnectEvents;
                return (AutoClientReconnectLoggingOption)_properties["Value"];
            }
            set
            {
                _properties["Value"] = value;
            }
        }

        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // Builds a fresh dictionary on each call with an OrdinalIgnoreCase comparer.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) { { @"ObrotroCategory", @"ICA\AutoClientReconnect" }, { @"enumerationType", @"ACRLogEventsEnum" }, { @"default", @"DoNotLogACREvents" }, { @"EditUI", @"SimpleEnumeration" }, { @"ExternalName", @"AutoClientReconnectLogging" }, { @"sv", @"P=XA;P=XD,*,*,B;" }, { @"NamePrefix", @"ICAPolicies" }, { @"Template.Parameter.phase", @"$gpfx:Phase.Machine" }, { @"Template.Parameter.path", @"ICAPolicies" }, { @"Template.Parameter.name", @"ACRLogEvents" }, { @"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric" }, { @"Template.InternalName", @"ACRLogEvents" } };
        }
    }
}
