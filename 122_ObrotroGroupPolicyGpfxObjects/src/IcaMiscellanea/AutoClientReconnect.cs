/*
 * Describes a single allow/deny policy setting. The State property keeps its value in a
 * per-instance dictionary under the key "State", and the static ReadMetadata supplies the
 * category, default, editor and template names that describe the setting. Nothing is stored until
 * State is assigned.
 */
namespace Obrotro.GroupPolicy.GpfxObjects.IcaMiscellanea
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.Serialization;

    /// <summary>
    /// Setting that allows or prohibits automatic client reconnection.
    /// </summary>
    [DataContract, Description("ObrotroGpfxSetting")]
    public sealed class AutoClientReconnect
    {
        /// <summary>
        /// Backing store keyed by property name. It starts empty, so reading State before setting
        /// it throws KeyNotFoundException from the dictionary indexer.
        /// </summary>
        private readonly Dictionary<string, object> _properties;

        public AutoClientReconnect()
        {
            _properties = new Dictionary<string, object>();
        }

        [DataMember, Description("SettingParameter")]
        public StateAllowed State
        {
            get
            {
                return (StateAllowed)_properties["State"];
            }
            set
            {
                _properties["State"] = value;
            }
        }

        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // Builds a new dictionary on every call with case-insensitive keys. RelatedSettings
            // names ACRRequireAuth, the internal name of the authentication-required setting.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) { { @"ObrotroCategory", @"ICA\AutoClientReconnect" }, { @"default", @"true" }, { @"ExternalName", @"AutoClientReconnect" }, { @"sv", @"P=XA;P=XD,*,*,B;" }, { @"RelatedSettings", @"ACRRequireAuth" }, { @"NamePrefix", @"ICAPolicies" }, { @"Template.Parameter.phase", @"$gpfx:Phase.Machine" }, { @"Template.Parameter.path", @"ICAPolicies" }, { @"Template.Parameter.name", @"AllowAutoClientReconnect" }, { @"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny" }, { @"Template.InternalName", @"AllowAutoClientReconnect" } };
        }
    }
}
