/*
 * Holds a numeric setting, a StateDefault and an int Value kept in a private dictionary under
 * "State" and "Value". Value falls back to 0 and accepts 0 through 600 inclusive; ReadMetadata
 * repeats those numbers as the text entries "default", "ValidationMin" and "ValidationMax", with
 * no code tying the two together.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using Obrotro.GroupPolicy.GpfxObjects.Resources;

namespace Obrotro.GroupPolicy.GpfxObjects.VirtualChannel
{
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class LogoffCheckerStartupDelay
    {

        public LogoffCheckerStartupDelay()
        {
            // Empty at first, so reading State before setting it throws KeyNotFoundException.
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
        public int Value
        {
            // The 0 fallback is returned without being stored, so the key stays absent until a
            // set.
            get { return _properties.ContainsKey("Value") ? (int)_properties["Value"] : 0; }
            set 
            { 
                // Tested before storing: -1 and 601 throw and leave the old value in place, while
                // 0 and 600 are stored.
                if (value < 0 || value > 600) { throw new InvalidOperationException(Resources.VirtualChannel.LogoffChecker_ValidationMessage); }
                _properties["Value"] = value; 
            }
        }

        public void Validate()
        {
        }

        public static void Validate(int inputValue)
        {
        }

        private readonly Dictionary<string, object> _properties;

        // returns metadata associated with this setting as a dictionary
        public static Dictionary<string, string> ReadMetadata()
        {
            // ValidationMessage holds, as text, the name of the same resource member the setter
            // throws with; Template.Parameter.name differs from the class name and InternalName.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
                { "ObrotroCategory", @"ICA" },
                { "default", @"0" },
                { "ValidationMin", "0" },
                { "ValidationMax", "600" },
                { "ValidationMessage", @"Resources.VirtualChannel.LogoffChecker_ValidationMessage" },
                { "sv", @"P=XD,7.14,*,B;" },
                { "NamePrefix", @"VCPolicies" },
                { "Template.Parameter.phase", @"$gpfx:Phase.Machine" },
                { "Template.Parameter.path", @"VCPolicies" },
                { "Template.Parameter.name", @"LogoffCheckerStartupDelayInSeconds" },
                { "Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric" },
                { "Template.InternalName", @"LogoffCheckerStartupDelay" },
            };
        }
    }
}
