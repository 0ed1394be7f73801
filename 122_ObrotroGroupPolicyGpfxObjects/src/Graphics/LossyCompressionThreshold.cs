/*
 * Holds an integer threshold setting and its State in a private dictionary keyed by property name.
 * The Value setter rejects negative numbers, and ReadMetadata publishes the same range as text for
 * editors and validators.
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
    public sealed class LossyCompressionThreshold
    {
        readonly Dictionary<string, object> _properties;
        public LossyCompressionThreshold()
        {
            _properties = new Dictionary<string, object>();
        }
        [DataMember]
        public StateDefault State
        {
            // Throws KeyNotFoundException if it is read before it is assigned.
            get { return (StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }
        [Description("SettingParameter"), DataMember]
        public int Value
        {
            // An unset Value reads as 0x7FFFFFFF, which is int.MaxValue (2147483647). It agrees
            // with the metadata default written in hex as "0x7fffffff".
            get { return _properties.ContainsKey("Value") ? (int)_properties["Value"] : 0x7FFFFFFF; }
            set
            {
                // For example, -5 throws InvalidOperationException with the shared range message,
                // while 0 or 2147483647 is stored. A rejected value leaves the earlier entry in
                // place.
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
            // The range and default appear here as strings, hex included, so whoever reads them
            // must parse them. The class itself uses only the literal bounds in the setter.
            return new Dictionary<string,string>(StringComparer.OrdinalIgnoreCase) { {"ObrotroCategory",@"ICA\VisualDisplay\StillImages"},{"LegacyName0",@"ICA\Graphics\ImageCompression\LossyCompressionThreshold"},{"default","0x7fffffff"},{"ValidationMin","0"},{"ValidationMax","0x7fffffff"},{"ValidationMessage","Resources.Graphics.SSRange_ValidationMessage"},{"sv",@"P=XA;P=XD,*,7.15,B;"},{"RelatedSettings","LossyCompressionLevel"},{"NamePrefix","GraphicsPolicies"},{"Template.Parameter.phase","$cpt:Phase.User"},{"Template.Parameter.path","GraphicsPolicies"},{"Template.Parameter.name","LossyCompressionThreshold"},{"Template.EditUI","Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric"},{"Template.InternalName","LossyCompressionThreshold"} };  
        }
    }
}
