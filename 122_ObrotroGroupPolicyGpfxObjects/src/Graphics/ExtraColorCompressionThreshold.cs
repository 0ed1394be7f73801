/*
 * Holds an integer threshold policy setting, with its enabled/default state, in a private
 * dictionary keyed "State" and "Value". The Value setter checks the range before storing, and the
 * getter falls back to 8192 when nothing is stored. ReadMetadata returns a matching description of
 * the default and bounds for other code to use.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using Obrotro.Diagnostics.Tracing;

namespace Obrotro.GroupPolicy.GpfxObjects.Graphics
{
    /// <summary>
    /// Configure the minimum size of an area that needs to be changed before an extra compression sweep is performed.
    /// </summary>
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class ExtraColorCompressionThreshold
    {
        private readonly Dictionary<string, object> _properties;

        public ExtraColorCompressionThreshold()
        {
            _properties = new Dictionary<string, object>();
        }

        [DataMember]
        public StateDefault State
        {
            // Reading State before it is assigned throws KeyNotFoundException, because unlike
            // Value it has no fallback.
            get { return (StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        /// <summary>
        /// Configure the minimum size of an area that needs to be changed before an extra compression sweep is performed
        /// </summary>
        [Description("SettingParameter")]
        [DataMember]
        public int Value
        {
            get
            {
                if (!_properties.ContainsKey("Value"))
                {
                    // This fallback is not written back to the dictionary. The metadata's
                    // "default" of 0x2000 is the same 8192.
                    return 8192;
                }
                return (int)_properties["Value"];
            }
            set
            {
                // Accepts 0 through 4294967 inclusive, and the metadata's ValidationMax of
                // 0x418937 is that same number. For example, 4294968 throws and leaves any earlier
                // stored value in place, because the throw comes before the assignment.
                if (value < 0 || value > 4294967)
                {
                    throw new InvalidOperationException(Resources.Graphics.ExtraColorCompressionThreshold_ValidationMessage);
                }
                _properties["Value"] = value;
            }
        }

        public void Validate()
        {
        }

        public static void Validate(int inputValue)
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // A fresh dictionary with case-insensitive keys is built on every call, so callers may
            // change it without affecting one another.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) { { "ObrotroCategory", "ICA\\VisualDisplay\\StillImages" }, { "LegacyName0", "ICA\\Graphics\\ImageCompression\\ExtraColorCompressionThreshold" }, { "default", "0x2000" }, { "ValidationMin", "0" }, { "ValidationMax", "0x418937" }, { "ValidationMessage", "Resources.Graphics.ExtraColorCompressionThreshold_ValidationMessage" }, { "sv", "P=XA;P=XD,*,7.15,B;" }, { "NamePrefix", "GraphicsPolicies" }, { "Template.Parameter.phase", "$cpt:Phase.User" }, { "Template.Parameter.path", "GraphicsPolicies" }, { "Template.Parameter.name", "ExtraColorCompressionThreshold" }, { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric" }, { "Template.InternalName", "ExtraColorCompressionThreshold" } };
        }
    }
}
