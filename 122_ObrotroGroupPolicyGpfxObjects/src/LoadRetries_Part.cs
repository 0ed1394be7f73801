/*
 * Represents a numeric policy setting made of a StateDefault and an integer Value, each stored in
 * a private dictionary. Value reads as 5 until assigned and accepts only 0 through 100. The static
 * metadata repeats that default and range as text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects
{
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class LoadRetries_Part
    {
        readonly Dictionary<string, object> _properties;
        
        public LoadRetries_Part()
        {
            _properties = new Dictionary<string, object>();
        }

        [DataMember]
        public StateDefault State
        {
            get { return (StateDefault) _properties["State"]; }
            set { _properties["State"] = value; }
        }

        [Description("SettingParameter")]
        [DataMember]
        public int Value
        {
            // The fallback of 5 is returned, not written, so an unset Value stays absent from the
            // dictionary.
            get { return !_properties.ContainsKey("Value") ? 5 : (int) _properties["Value"]; }
            set
            {
                // For example, 100 is stored but 101 throws InvalidOperationException with the
                // resource message. The old value is kept because the check comes before the
                // write.
                if (value < 0 || value > 100)
                { throw new InvalidOperationException(Resources.UpmSettings.LoadRetries_Part_ValidationMessage); }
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
            // Here the parameter name is LoadRetries, while InternalName carries the class name.
            Dictionary<string, string> metadata = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {{"ObrotroCategory", @"UserProfileManager\AdvancedSettings"}, {"default", "5"}, {"ValidationMin", "0"}, {"ValidationMax", "100"}, {"ValidationMessage", "Resources.UpmSettings.LoadRetries_Part_ValidationMessage"}, {"sv", @"P=XA;P=XD;G=UPM"}, {"Template.Parameter.phase", @"$cpt:Phase.Machine"}, {"Template.Parameter.path", @"UserProfileManagerHDX"}, {"Template.Parameter.name", @"LoadRetries"}, {"Template.Parameter.settingName", @"LoadRetries"}, {"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric"}, {"Template.InternalName", @"LoadRetries_Part"}};
            return metadata;
        }
    }
}
