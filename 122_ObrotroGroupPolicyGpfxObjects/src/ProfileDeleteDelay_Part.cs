/*
 * Holds a numeric setting, ProfileDeleteDelay, as a State and an int Value in a property bag. A
 * static metadata table carries the 0 to 600 bounds and the resource key for the error text. The
 * Value setter enforces those bounds, and reading Value before any set returns 0, the metadata
 * default.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ComponentModel;
using Obrotro.GroupPolicy.GpfxObjects.Resources;

namespace Obrotro.GroupPolicy.GpfxObjects 
{
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class ProfileDeleteDelay_Part
    {
        readonly Dictionary<string,object> _properties;

        public ProfileDeleteDelay_Part()
        {
            _properties = new Dictionary<string,object>();
        }

        [DataMember]
        public Obrotro.GroupPolicy.GpfxObjects.StateDefault State
        {
            // Reading State before assignment throws KeyNotFoundException.
            get { return (Obrotro.GroupPolicy.GpfxObjects.StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        [Description("SettingParameter")]
        [DataMember]
        public int Value
        {
            get 
            { 
                return _properties.ContainsKey("Value")
                    ? (int)_properties["Value"]
                    : 0;
            }
            set
            {
                // The range is inclusive: 0 and 600 are stored, while -1 or 601 throw
                // InvalidOperationException with the localized message and leave the previous
                // value in place.
                if (value < 0 || value > 600)
                {
                    throw new InvalidOperationException(Resources.UpmSettings.ProfileDeleteDelay_Part_ValidationMessage);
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

        public static Dictionary<string,string> ReadMetadata()
        {
            // ValidationMessage holds the resource member's name as text, not the message itself;
            // ValidationMin and ValidationMax are likewise stored as strings.
            return new Dictionary<string,string>(StringComparer.OrdinalIgnoreCase){{"ObrotroCategory", "UserProfileManager\\ProfileHandling"},{"default", "0"},{"ValidationMin", "0"},{"ValidationMax", "600"},{"ValidationMessage", "Resources.UpmSettings.ProfileDeleteDelay_Part_ValidationMessage"},{"sv", "P=XA;P=XD;G=UPM"},{"Template.Parameter.phase", "$cpt:Phase.Machine"},{"Template.Parameter.path", "UserProfileManagerHDX"},{"Template.Parameter.name", "ProfileDeleteDelay"},{"Template.Parameter.settingName", "ProfileDeleteDelay"},{"Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric"},{"Template.InternalName", "ProfileDeleteDelay_Part"}};
            
        }
    }
}
