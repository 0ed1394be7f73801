using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects.VdaMiscellanea
{
    /// <summary>
    /// Sets the size of the user layer for the user groups configured with the "Groups whose size of User Layer should be customized" policy.
    /// </summary>
    [Description(@"ObrotroGpfxSetting")]
    [DataContract]
    public sealed class UplCustomizedUserLayerSizeInGb
    {
        /// <summary>
        /// Holds "State" and "Value" once they are assigned. Value falls back to 10 when unset.
        /// </summary>
        readonly System.Collections.Generic.Dictionary<string, object> _properties;

        /// <summary>
        /// Sets the size of the user layer for the user groups configured with the "Groups whose size of User Layer should be customized" policy.
        /// </summary>
        public UplCustomizedUserLayerSizeInGb() 
        {
            // Nothing is seeded, so State must be assigned before it is read.
            _properties = new System.Collections.Generic.Dictionary<string, object>();
        }

        /// <summary>
        /// Sets the size of the user layer for the user groups configured with the "Groups whose size of User Layer should be customized" policy.
        /// </summary>
        [DataMember]
        public StateDefault State
        {
            // Throws KeyNotFoundException until State has been assigned. Validate() depends on it.
            get { return (StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }
        /// <summary>
        /// Sets the size of the user layer for the user groups configured with the "Groups whose size of User Layer should be customized" policy.
        /// </summary>
        [Description(@"SettingParameter")]
        [DataMember]
        public int Value
        {
            // An unset value reports 10, the smallest size the range accepts.
            get { if(!_properties.ContainsKey("Value")) return 10; return (int)_properties["Value"]; }
            set 
            { 
                // The same rule as UplUserLayerSizeInGb, including its validation message: -1 is
                // exempt, and everything else must be from 10 to 2040 inclusive. For example, 5
                // throws and 500 is stored.
                if((value != -1))
                {
                    if( (value < 10) || (value > 2040) )
                    {
                        throw new System.InvalidOperationException(Obrotro.GroupPolicy.GpfxObjects.Resources.VdaMiscellanea.UplUserLayerSizeInGb_ValidationMessage);
                    }
                }
                // Stored only after the range check has passed.
                _properties["Value"] = value; 
            }
        }
        /// <summary>
        /// This method is used to validate whether individual property values stored
        /// in this setting are valid.
        /// </summary>
        public void Validate()
        {
            // The range check only applies while State is Enabled. Reading State throws if it was
            // never set.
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
                // Static form of the setter's rule, for values that have not been stored yet.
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
            // It shares the validation message resource with UplUserLayerSizeInGb. The bounds here
            // must match the hard-coded 10 and 2040.
            return new System.Collections.Generic.Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase) { {@"ObrotroCategory", @"UplConfiguration"}
            , {@"default", @"10"}
            , {@"sv", @"P=XD,7.40,*,S;"}
            , {@"ValueToValidate", @"Value"}
            , {@"ValidationExpression", @"#ValueToValidate# != -1 && (#ValueToValidate# < 10 || #ValueToValidate# > 2040)"}
            , {@"ValidationMin", @"10"}
            , {@"ValidationMax", @"2040"}
            , {@"ValidationMessage", @"Resources.VdaMiscellanea.UplUserLayerSizeInGb_ValidationMessage"}
            , {@"Template.Parameter.phase", @"$gpfx:Phase.Machine"}
            , {@"Template.Parameter.path", @"UserPersonalizationLayerConfig"}
            , {@"Template.Parameter.name", @"UplCustomizedUserLayerSizeInGb"}
            , {@"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric"}
            , {@"Template.InternalName", @"UplCustomizedUserLayerSizeInGb"} };
        }
    }
}
