using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects.VdaMiscellanea
{
    /// <summary>
    /// Sets the size of the user layer in GB for all users.
    /// </summary>
    [Description(@"ObrotroGpfxSetting")]
    [DataContract]
    public sealed class UplUserLayerSizeInGb
    {
        /// <summary>
        /// Holds "State" and "Value" once they are assigned. Value falls back to 10 when unset.
        /// </summary>
        readonly System.Collections.Generic.Dictionary<string, object> _properties;

        /// <summary>
        /// Sets the size of the user layer in GB for all users.
        /// </summary>
        public UplUserLayerSizeInGb() 
        {
            _properties = new System.Collections.Generic.Dictionary<string, object>();
        }

        /// <summary>
        /// Sets the size of the user layer in GB for all users.
        /// </summary>
        [DataMember]
        public StateDefault State
        {
            get { return (StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }
        /// <summary>
        /// Sets the size of the user layer in GB for all users.
        /// </summary>
        [Description(@"SettingParameter")]
        [DataMember]
        public int Value
        {
            // The fallback of 10 is the lower bound of the accepted range, so an unset value
            // always passes validation.
            get { if(!_properties.ContainsKey("Value")) return 10; return (int)_properties["Value"]; }
            set 
            { 
                // -1 is accepted as it is and skips the range check. Every other value must lie
                // between 10 and 2040 inclusive, so 9 and 2041 throw while 10 and 2040 are stored.
                if((value != -1))
                {
                    if( (value < 10) || (value > 2040) )
                    {
                        throw new System.InvalidOperationException(Obrotro.GroupPolicy.GpfxObjects.Resources.VdaMiscellanea.UplUserLayerSizeInGb_ValidationMessage);
                    }
                }
                // Reached only for -1 or an in-range value. A value that throws leaves the old one
                // stored.
                _properties["Value"] = value; 
            }
        }
        /// <summary>
        /// This method is used to validate whether individual property values stored
        /// in this setting are valid.
        /// </summary>
        public void Validate()
        {
            // Reading State throws until it has been assigned. When the setting is not Enabled, no
            // range check is done at all.
            if(State == StateDefault.Enabled)
            {
                if((Value != -1))
                {
                    if( (Value < 10) || (Value > 2040) )
                    {
                        throw new System.InvalidOperationException(Obrotro.GroupPolicy.GpfxObjects.Resources.VdaMiscellanea.UplUserLayerSizeInGb_ValidationMessage);
                    }
                }
            }
        }
        /// <summary>
        /// This method validates the value passed for the setting.
        /// </summary>
        public static void Validate(System.Int32 inputValue)
        {
                // The same -1 exemption and 10 to 2040 bounds as the setter. Keep the three checks
                // and the metadata bounds in step with each other.
                if((inputValue != -1))
                {
                    if( (inputValue < 10) || (inputValue > 2040) )
                    {
                        throw new System.InvalidOperationException(Obrotro.GroupPolicy.GpfxObjects.Resources.VdaMiscellanea.ResourceManager.GetString("UplUserLayerSizeInGb_ValidationMessage"));
                    }
                }
        }

        /// <summary>
        /// This method is used to dynamically get the metadata dictionary for this setting.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, string> ReadMetadata()
        {
            // ValidationMin and ValidationMax repeat the bounds hard-coded above. The expression
            // is true when the value is invalid, with -1 exempt.
            return new System.Collections.Generic.Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase) { {@"ObrotroCategory", @"UplConfiguration"}
            , {@"default", @"10"}
            , {@"sv", @"P=XD,7.22,*,S;"}
            , {@"ValueToValidate", @"Value"}
            , {@"ValidationExpression", @"#ValueToValidate# != -1 && (#ValueToValidate# < 10 || #ValueToValidate# > 2040)"}
            , {@"ValidationMin", @"10"}
            , {@"ValidationMax", @"2040"}
            , {@"ValidationMessage", @"Resources.VdaMiscellanea.UplUserLayerSizeInGb_ValidationMessage"}
            , {@"Template.Parameter.phase", @"$gpfx:Phase.Machine"}
            , {@"Template.Parameter.path", @"UserPersonalizationLayerConfig"}
            , {@"Template.Parameter.name", @"UserLayerSizeInGb"}
            , {@"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric"}
            , {@"Template.InternalName", @"UplUserLayerSizeInGb"} };
        }
    }
}
