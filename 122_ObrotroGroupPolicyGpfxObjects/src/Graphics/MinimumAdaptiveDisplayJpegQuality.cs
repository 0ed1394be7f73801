/*
 * Holds a policy setting made of a State and an enumerated JPEG quality Value, both stored in a
 * private dictionary, together with static metadata for that setting. Value is the property tagged
 * SettingParameter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
namespace Obrotro.GroupPolicy.GpfxObjects.Graphics
{
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class MinimumAdaptiveDisplayJpegQuality
    {
        readonly Dictionary<string, object> _properties;
        public MinimumAdaptiveDisplayJpegQuality()
        {
            _properties = new Dictionary<string, object>();
        }
        [DataMember]
        public StateDefault State
        {
            // State has no default. Reading it before assignment throws KeyNotFoundException.
            get { return (StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }
        [Description("SettingParameter"), DataMember]
        public AdaptiveDisplayJpegQualityOption Value
        {
            // Returns Normal when no Value entry exists. That fits the metadata default text
            // "NORMAL", but the enum member name is spelled differently.
            get { return _properties.ContainsKey("Value") ? (AdaptiveDisplayJpegQualityOption)_properties["Value"] : AdaptiveDisplayJpegQualityOption.Normal; }
            set { _properties["Value"] = value; }
        }
        public void Validate()
        {
        }
        public static Dictionary<string,string> ReadMetadata()
        {
            // There is no ExternalName entry here, unlike some sibling settings. The template name
            // matches the class name.
            return new Dictionary<string,string>(StringComparer.OrdinalIgnoreCase) { {"ObrotroCategory",@"ICA\VisualDisplay\MovingImages"},{"enumerationType","EnumAdaptiveDisplayJpegQuality"},{"EditUI","SimpleEnumeration"},{"default","NORMAL"},{"sv",@"P=XA,6.5;P=XD,5.2,7.15,B;"},{"NamePrefix","GraphicsPolicies"},{"Template.Parameter.phase","$cpt:Phase.User"},{"Template.Parameter.path","GraphicsPolicies"},{"Template.Parameter.name","MinimumAdaptiveDisplayJpegQuality"},{"Template.EditUI","Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric"},{"Template.InternalName","MinimumAdaptiveDisplayJpegQuality"} };  
        }
    }
}
