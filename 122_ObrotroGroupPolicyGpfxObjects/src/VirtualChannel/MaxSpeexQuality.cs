/*
 * Holds a numeric setting made of a StateDefault and an int Value in a private dictionary under
 * "State" and "Value". Value reads as 5 until set and accepts 0 through 10, the figures
 * ReadMetadata also reports as "default", "ValidationMin" and "ValidationMax" text; its related
 * settings are SoundQuality and LimitAudioBw.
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
    public sealed class MaxSpeexQuality
    {

        public MaxSpeexQuality()
        {
            // Created empty; State throws KeyNotFoundException until set, while Value falls back.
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
            // Returns 5 while no "Value" entry exists; the fallback is not written back.
            get { return _properties.ContainsKey("Value") ? (int)_properties["Value"] : 5; }
            set 
            { 
                // Range check before storing: 10 is stored, while 11 or -1 throws
                // InvalidOperationException and the previous value stays.
                if (value < 0 || value > 10) { throw new InvalidOperationException(Resources.VirtualChannel.MaxSpeexQuality_ValueRangeMessage); }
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
            // A fresh case-insensitive dictionary per call; its path "MultimediaPolicies" differs
            // from its "VCPolicies" prefix, and both are returned as given.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
                { "ObrotroCategory", @"ICA\Multimedia" },
                { "default", @"5" },
                { "ValidationMin", "0" },
                { "ValidationMax", "10" },
                { "ValidationMessage", @"Resources.VirtualChannel.MaxSpeexQuality_ValueRangeMessage" },
                { "sv", @"P=XD,*,*,B" },
                { "RelatedSettings", @"SoundQuality;LimitAudioBw" },
                { "NamePrefix", @"VCPolicies" },
                { "Template.Parameter.phase", @"$gpfx:Phase.User" },
                { "Template.Parameter.path", @"MultimediaPolicies" },
                { "Template.Parameter.name", @"MaxSpeexQuality" },
                { "Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric" },
                { "Template.InternalName", @"MaxSpeexQuality" },
            };
        }
    }
}
