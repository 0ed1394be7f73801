/*
 * Models a numeric policy setting: a StateDefault and an integer Value, both in a private
 * dictionary. Value reads as 2 until assigned, and its setter accepts only 1 through 10. The
 * static metadata repeats the default and bounds as strings, under a parameter name that differs
 * from InternalName.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects
{
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class OutlookSearchRoamingConcurrentSession_Part
    {
        readonly Dictionary<string, object> _properties;
        
        public OutlookSearchRoamingConcurrentSession_Part()
        {
            _properties = new Dictionary<string, object>();
        }

        [DataMember]
        public StateDefault State
        {
            // There is no fallback here: reading State before assignment throws
            // KeyNotFoundException.
            get { return (StateDefault) _properties["State"]; }
            set { _properties["State"] = value; }
        }

        [Description("SettingParameter")]
        [DataMember]
        public int Value
        {
            // The default of 2 is returned without being stored, so the key stays absent until a
            // set.
            get { return !_properties.ContainsKey("Value") ? 2 : (int) _properties["Value"]; }
            set
            {
                // The range starts at 1, not 0: 0 and 11 throw InvalidOperationException, while 1
                // and 10 are stored. A rejected value leaves any earlier one untouched.
                if (value < 1 || value > 10)
                { throw new InvalidOperationException(Resources.UpmSettings.OutlookSearchRoamingConcurrentSession_Part_ValidationMessage); }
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
            Dictionary<string, string> metadata = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {{"ObrotroCategory", @"UserProfileManager\AdvancedSettings"}, {"default", "2"}, {"ValidationMin", "1"}, {"ValidationMax", "10"}, {"ValidationMessage", "Resources.UpmSettings.OutlookSearchRoamingConcurrentSession_Part_ValidationMessage"}, {"sv", @"P=XA;P=XD;G=UPM"}, {"Template.Parameter.phase", @"$cpt:Phase.Machine"}, {"Template.Parameter.path", @"UserProfileManagerHDX"}, {"Template.Parameter.name", @"OutlookOstVhdxMaxNum"}, {"Template.Parameter.settingName", @"OutlookOstVhdxMaxNum"}, {"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric"}, {"Template.InternalName", @"OutlookSearchRoamingConcurrentSession_Part"}};
            return metadata;
        }
    }
}
