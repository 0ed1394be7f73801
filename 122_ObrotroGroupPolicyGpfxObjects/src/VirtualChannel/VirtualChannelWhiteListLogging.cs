/*
 * Holds an enumerated setting: a StateDefault and a VirtualChannelWhiteListLoggingEnum Value in a
 * private dictionary under "State" and "Value". Value falls back to LogWarningsOnly, the member
 * that ReadMetadata also names as the text default, and the "SettingParameter" description marks
 * Value as the parameter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects.VirtualChannel
{
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class VirtualChannelWhiteListLogging
    {

        public VirtualChannelWhiteListLogging()
        {
            // Created empty; State has no value, and Value uses its fallback until set.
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
        public VirtualChannelWhiteListLoggingEnum Value
        {
            // The fallback LogWarningsOnly is returned but never stored; the setter keeps whatever
            // enum value is passed, with no check.
            get { return _properties.ContainsKey("Value") ? (VirtualChannelWhiteListLoggingEnum)_properties["Value"] : VirtualChannelWhiteListLoggingEnum.LogWarningsOnly; }
            set { _properties["Value"] = value; }
        }

        public void Validate()
        {
        }

        private readonly Dictionary<string, object> _properties;

        // returns metadata associated with this setting as a dictionary
        public static Dictionary<string, string> ReadMetadata()
        {
            // A new OrdinalIgnoreCase dictionary each call; RelatedSettings names
            // VirtualChannelWhiteList and VirtualChannelWhiteListLogThrottling in one
            // semicolon-separated string.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
                { "ObrotroCategory", @"ICA" },
                { "enumerationType", @"VirtualChannelWhiteListLoggingEnum" },
                { "default", @"LogWarningsOnly" },
                { "EditUI", @"SimpleEnumeration" },
                { "sv", @"P=XD,7.39,*,B" },
                { "RelatedSettings", @"VirtualChannelWhiteList;VirtualChannelWhiteListLogThrottling" },
                { "NamePrefix", @"VCPolicies" },
                { "Template.Parameter.phase", @"$gpfx:Phase.Machine" },
                { "Template.Parameter.path", @"VCPolicies" },
                { "Template.Parameter.name", @"VirtualChannelWhiteListLogging" },
                { "Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric" },
                { "Template.InternalName", @"VirtualChannelWhiteListLogging" },
            };
        }
    }
}
