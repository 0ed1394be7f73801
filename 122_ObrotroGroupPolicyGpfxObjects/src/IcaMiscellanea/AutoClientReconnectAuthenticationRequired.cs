/*
 * Holds a policy setting made of an enabled state and an AutoClientReconnectAuthentication choice,
 * both kept in one dictionary keyed by property name. The Value getter falls back to
 * DoNotRequireAuthentication when nothing was assigned, while State has no fallback. ReadMetadata
 * describes the setting and lists as related AllowAutoClientReconnect, the internal name of the
 * allow/deny reconnect setting.
 */
namespace Obrotro.GroupPolicy.GpfxObjects.IcaMiscellanea
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.Serialization;

    /// <summary>
    /// Setting for whether automatic client reconnection requires authentication.
    /// </summary>
    [DataContract, Description("ObrotroGpfxSetting")]
    public sealed class AutoClientReconnectAuthenticationRequired
    {
        /// <summary>
        /// Empty until a property is assigned. Only Value has a fallback for a missing key, so
        /// reading State first throws KeyNotFoundException.
        /// </summary>
        private readonly Dictionary<string, object> _properties;

        public AutoClientReconnectAuthenticationRequired()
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
        public AutoClientReconnectAuthentication Value
        {
            get
            {
                // An absent key, not a stored value, selects the default, so a freshly constructed
                // instance reports DoNotRequireAuthentication.
                if (!_properties.ContainsKey("Value"))
                    return AutoClientReconnectAuthentication.DoNotRequireAuthentication;
                return (AutoClientReconnectAuthentication)_properties["Value"];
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
            // Keys compare case-insensitively. Each call returns a fresh dictionary, so a caller
            // that changes it does not affect later calls.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) { { @"ObrotroCategory", @"ICA\AutoClientReconnect" }, { @"enumerationType", @"ACRRequireAuthEnum" }, { @"default", @"DoNotRequireAuth" }, { @"EditUI", @"SimpleEnumeration" }, { @"ExternalName", @"AutoClientReconnectAuthenticationRequired" }, { @"sv", @"P=XD,*,*,B;" }, { @"RelatedSettings", @"AllowAutoClientReconnect" }, { @"NamePrefix", @"ICAPolicies" }, { @"Template.Parameter.phase", @"$gpfx:Phase.Machine" }, { @"Template.Parameter.path", @"ICAPolicies" }, { @"Template.Parameter.name", @"ACRRequireAuth" }, { @"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric" }, { @"Template.InternalName", @"ACRRequireAuth" } };
        }
    }
}
