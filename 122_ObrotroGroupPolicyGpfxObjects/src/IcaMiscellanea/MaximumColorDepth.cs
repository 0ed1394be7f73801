/*
 * Holds the policy setting for the maximum session colour depth as a state and a ColorDepth value
 * in a dictionary keyed by property name. The getter answers BitsPerPixel32 when no value was
 * stored. State has no default, so it must be assigned before it is read. ReadMetadata places the
 * setting in ICA\Graphics and names three related settings.
 */
namespace Obrotro.GroupPolicy.GpfxObjects.IcaMiscellanea
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.Serialization;

    /// <summary>
    /// Setting for the maximum colour depth of ICA sessions.
    /// </summary>
    [DataContract, Description("ObrotroGpfxSetting")]
    public sealed class MaximumColorDepth
    {
        /// <summary>
        /// Per-instance storage; instances share nothing.
        /// </summary>
        private readonly Dictionary<string, object> _properties;

        public MaximumColorDepth()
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
        public ColorDepth Value
        {
            get
            {
                // A new instance therefore reports BitsPerPixel32 until the setter runs.
                if (!_properties.ContainsKey("Value"))
                    return ColorDepth.BitsPerPixel32;
                return (ColorDepth)_properties["Value"];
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
            // RelatedSettings is one string with the names separated by semicolons. A new
            // case-insensitive dictionary is built on each call.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) { { @"ObrotroCategory", @"ICA\Graphics" }, { @"enumerationType", @"ColorDepthEnum" }, { @"default", @"BitsPerPixel_32" }, { @"EditUI", @"SimpleEnumeration" }, { @"ExternalName", @"MaximumColorDepth" }, { @"sv", @"P=XA;P=XD,*,*,B;" }, { @"RelatedSettings", @"DisplayDegradePolicy;DisplayDegradeNotifyUser;MaxDisplayMemory" }, { @"NamePrefix", @"ICAPolicies" }, { @"Template.Parameter.phase", @"$gpfx:Phase.Machine" }, { @"Template.Parameter.path", @"ICAPolicies" }, { @"Template.Parameter.name", @"MaxColorDepth" }, { @"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric" }, { @"Template.InternalName", @"MaxColorDepth" } };
        }
    }
}
