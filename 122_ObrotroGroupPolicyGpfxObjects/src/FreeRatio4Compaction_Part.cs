/*
 * Models a numeric policy setting with a StateDefault and an integer Value, both kept in a private
 * string-keyed dictionary. Value falls back to 20 until set, and its setter rejects anything
 * outside 0 to 100. The static metadata table repeats that default and those bounds as strings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects
{
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class FreeRatio4Compaction_Part
    {
        readonly Dictionary<string, object> _properties;
        
        public FreeRatio4Compaction_Part()
        {
            _properties = new Dictionary<string, object>();
        }

        [DataMember]
        public StateDefault State
        {
            // Unlike Value, State has no fallback: reading it before assignment throws
            // KeyNotFoundException.
            get { return (StateDefault) _properties["State"]; }
            set { _properties["State"] = value; }
        }

        [Description("SettingParameter")]
        [DataMember]
        public int Value
        {
            // Unset reads yield 20 without storing it, so ContainsKey stays false until the setter
            // runs.
            get { return !_properties.ContainsKey("Value") ? 20 : (int) _properties["Value"]; }
            set
            {
                // The bounds are inclusive: 0 and 100 are stored, while -1 or 101 throw
                // InvalidOperationException before the write and leave the previous value in
                // place.
                if (value < 0 || value > 100)
                { throw new InvalidOperationException(Resources.UpmSettings.FreeRatio4Compaction_Part_ValidationMessage); }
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
            Dictionary<string, string> metadata = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {{"ObrotroCategory", @"UserProfileManager\AdvancedSettings"}, {"default", "20"}, {"ValidationMin", "0"}, {"ValidationMax", "100"}, {"ValidationMessage", "Resources.UpmSettings.FreeRatio4Compaction_Part_ValidationMessage"}, {"sv", @"P=XA;P=XD;G=UPM"}, {"Template.Parameter.phase", @"$cpt:Phase.Machine"}, {"Template.Parameter.path", @"UserProfileManagerHDX"}, {"Template.Parameter.name", @"CompactVHDFreePortion"}, {"Template.Parameter.settingName", @"CompactVHDFreePortion"}, {"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric"}, {"Template.InternalName", @"FreeRatio4Compaction_Part"}};
            return metadata;
        }
    }
}
