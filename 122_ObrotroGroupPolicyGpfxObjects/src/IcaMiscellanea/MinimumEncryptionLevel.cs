/*
 * Holds the policy setting for the minimum session encryption level as a state and an
 * EncryptionLevel value, both kept in a dictionary keyed by property name. Value defaults to Basic
 * when unset, matching the "default" entry that ReadMetadata returns; State has no default. Its
 * template phase parameter is the user phase, whereas the other ICA settings in this group use the
 * machine phase.
 */
namespace Obrotro.GroupPolicy.GpfxObjects.IcaMiscellanea
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.Serialization;


    /// <summary>
    /// Setting for the minimum encryption level of ICA sessions.
    /// </summary>
    [DataContract, Description("ObrotroGpfxSetting")]
    public sealed class MinimumEncryptionLevel
    {
        /// <summary>
        /// Empty after construction, so reading State before assigning it throws
        /// KeyNotFoundException.
        /// </summary>
        private readonly Dictionary<string, object> _properties;

        public MinimumEncryptionLevel()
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
        public EncryptionLevel Value
        {
            get
            {
                // Any assigned value, including Basic, is stored and returned, so only an
                // untouched instance takes this branch.
                if (!_properties.ContainsKey("Value"))
                    return EncryptionLevel.Basic;
                return (EncryptionLevel)_properties["Value"];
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
            // Keys compare case-insensitively, and the dictionary is new on each call.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) { { @"ObrotroCategory", @"ICA\Security" }, { @"enumerationType", @"MinEncryptionLevelEnum" }, { @"default", @"Basic" }, { @"EditUI", @"SimpleEnumeration" }, { @"ExternalName", @"MinimumEncryptionLevel" }, { @"sv", @"P=XA;P=XD,7.0,*,M;" }, { @"NamePrefix", @"ICAPolicies" }, { @"Template.Parameter.phase", @"$gpfx:Phase.User" }, { @"Template.Parameter.path", @"ICAPolicies" }, { @"Template.Parameter.name", @"MinEncryptionLevel" }, { @"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric" }, { @"Template.InternalName", @"MinEncryptionLevel" } };
        }
    }
}
