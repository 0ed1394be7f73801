/*
 * Holds a frame-rate setting as an integer Value together with a State in a private dictionary.
 * The setter limits Value to 5 through 20, and ReadMetadata repeats those bounds and the default
 * as text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Web;
using Obrotro.GroupPolicy.GpfxObjects.Resources;
namespace Obrotro.GroupPolicy.GpfxObjects.Graphics
{
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class TargetedMinimumFramesPerSecond
    {
        readonly Dictionary<string, object> _properties;
        public TargetedMinimumFramesPerSecond()
        {
            _properties = new Dictionary<string, object>();
        }
        [DataMember]
        public StateDefault State
        {
            // Throws KeyNotFoundException if it is read before it is set.
            get { return (StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }
        [Description("SettingParameter"), DataMember]
        public int Value
        {
            // An unset Value reads as 10, which sits inside the allowed range and matches the
            // metadata default "10".
            get { return _properties.ContainsKey("Value") ? (int)_properties["Value"] : 10; }
            set
            {
                // For example, 4 or 21 throws InvalidOperationException with the frame-rate
                // message and keeps the prior value, while 5 and 20 are stored.
                if(value < 5 || value > 20)
                {
                    throw new System.InvalidOperationException(Resources.Graphics.TargetedMinimumFramesPerSecond_ValidationMessage);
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
            // ValidationMin "5" and ValidationMax "20" must stay in step with the literal checks
            // in the setter above.
            return new Dictionary<string,string>(StringComparer.OrdinalIgnoreCase) { {"ObrotroCategory",@"ICA\VisualDisplay\MovingImages"},{"default","10"},{"ValidationMin","5"},{"ValidationMax","20"},{"ValidationMessage","Resources.Graphics.TargetedMinimumFramesPerSecond_ValidationMessage"},{"sv",@"P=XA,6.5;P=XD,5.2,7.39,B;"},{"NamePrefix","GraphicsPolicies"},{"Template.Parameter.phase","$cpt:Phase.User"},{"Template.Parameter.path","GraphicsPolicies"},{"Template.Parameter.name","TargetedMinimumFramesPerSecond"},{"Template.EditUI","Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric"},{"Template.InternalName","TargetedMinimumFramesPerSecond"} };  
        }
    }
}
