/*
 * Holds the policy setting that chooses whether ICA keep-alives are sent, as a state and a
 * KeepAlive value stored in a dictionary keyed by property name. Value falls back to
 * DoNotSendKeepAlives until it is assigned, and State must be set before it is read. ReadMetadata
 * files the setting under the same ICA\KeepAlive category as the keep-alive timeout setting.
 */
namespace Obrotro.GroupPolicy.GpfxObjects.IcaMiscellanea
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.Serialization;

    /// <summary>
    /// Setting for sending ICA keep-alive messages.
    /// </summary>
    [DataContract, Description("ObrotroGpfxSetting")]
    public sealed class IcaKeepAlives
    {
        /// <summary>
        /// Starts empty; each setter adds or replaces its own key.
        /// </summary>
        private readonly Dictionary<string, object> _properties;

        public IcaKeepAlives()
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
        public KeepAlive Value
        {
            get
            {
                // The default applies only to a missing key. Once set, even DoNotSendKeepAlives is
                // read back from the dictionary.
                if (!_properties.ContainsKey("Value"))
                    return KeepAlive.DoNotSendKeepAlives;
                return (KeepAlive)_properties["Value"];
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
            // SendICAKeepAlives, the internal name here, is the name the timeout setting lists as
            // related. Keys are matched case-insensitively.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) { { @"ObrotroCategory", @"ICA\KeepAlive" }, { @"enumerationType", @"SendIcaKeepAliveEnum" }, { @"default", @"DoNotSendKeepAlives" }, { @"EditUI", @"SimpleEnumeration" }, { @"ExternalName", @"IcaKeepAlives" }, { @"sv", @"P=XA;P=XD,*,*,B;" }, { @"NamePrefix", @"ICAPolicies" }, { @"Template.Parameter.phase", @"$gpfx:Phase.Machine" }, { @"Template.Parameter.path", @"ICAPolicies" }, { @"Template.Parameter.name", @"SendICAKeepAlives" }, { @"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric" }, { @"Template.InternalName", @"SendICAKeepAlives" } };
        }
    }
}
