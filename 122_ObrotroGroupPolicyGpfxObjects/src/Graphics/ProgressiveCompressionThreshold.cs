/*
 * Holds a progressive compression threshold as an integer Value, with a State, both in a private
 * dictionary. The setter enforces the lower bound, and ReadMetadata restates the range, default
 * and message key as text.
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
    public sealed class ProgressiveCompressionThreshold
    {
        readonly Dictionary<string, object> _properties;
        public ProgressiveCompressionThreshold()
        {
            _properties = new Dictionary<string, object>();
        }
        [DataMember]
        public StateDefault State
        {
            // Reading State before it is assigned throws KeyNotFoundException, including when the
            // object is serialized.
            get { return (StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }
        [Description("SettingParameter"), DataMember]
        public int Value
        {
            // Unset reads as int.MaxValue (2147483647), matching the hex metadata default
            // "0x7fffffff".
            get { return _properties.ContainsKey("Value") ? (int)_properties["Value"] : 0x7FFFFFFF; }
            set
            {
                // Negative input throws InvalidOperationException with the shared range message
                // also used by the lossy threshold, and nothing is stored. For example, -1 throws
                // while 0 is stored.
                if(value < 0 || value > 0x7FFFFFFF)
                {
                    throw new System.InvalidOperationException(Resources.Graphics.SSRange_ValidationMessage);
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
            // ValidationMin, ValidationMax and default are plain strings here. If the setter
            // bounds change, these have to be edited to match.
            return new Dictionary<string,string>(StringComparer.OrdinalIgnoreCase) { {"ObrotroCategory",@"ICA\VisualDisplay\MovingImages"},{"LegacyName0",@"ICA\Graphics\ImageCompression\ProgressiveCompressionThreshold"},{"default","0x7fffffff"},{"ValidationMin","0"},{"ValidationMax","0x7fffffff"},{"ValidationMessage","Resources.Graphics.SSRange_ValidationMessage"},{"sv",@"P=XA;P=XD,*,7.15,B;"},{"RelatedSettings","ProgressiveCompressionLevel;EnableHeavyweightCompression"},{"NamePrefix","GraphicsPolicies"},{"Template.Parameter.phase","$cpt:Phase.User"},{"Template.Parameter.path","GraphicsPolicies"},{"Template.Parameter.name","ProgressiveCompressionThreshold"},{"Template.EditUI","Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric"},{"Template.InternalName","ProgressiveCompressionThreshold"} };  
        }
    }
}
