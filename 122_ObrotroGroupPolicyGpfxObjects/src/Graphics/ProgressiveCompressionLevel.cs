/*
 * Holds a policy setting made of a State and an enumerated progressive compression Value in a
 * private dictionary. Its static metadata also records a DependsOn entry, which the class itself
 * never consults.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
namespace Obrotro.GroupPolicy.GpfxObjects.Graphics
{
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class ProgressiveCompressionLevel
    {
        readonly Dictionary<string, object> _properties;
        public ProgressiveCompressionLevel()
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
        public ProgressiveCompressionLevelOption Value
        {
            // An unset Value reads as None, which lines up with the metadata default "NONE". No
            // key is added by reading.
            get { return _properties.ContainsKey("Value") ? (ProgressiveCompressionLevelOption)_properties["Value"] : ProgressiveCompressionLevelOption.None; }
            set { _properties["Value"] = value; }
        }
        public void Validate()
        {
        }
        public static Dictionary<string,string> ReadMetadata()
        {
            // RelatedSettings refers to EnableHeavyweightCompression, the template name of the
            // heavyweight compression setting, rather than to its class name.
            return new Dictionary<string,string>(StringComparer.OrdinalIgnoreCase) { {"ObrotroCategory",@"ICA\VisualDisplay\MovingImages"},{"LegacyName0",@"ICA\Graphics\ImageCompression\ProgressiveCompressionLevel"},{"enumerationType","EnumProgressiveCompressionLevel"},{"EditUI","SimpleEnumeration"},{"default","NONE"},{"sv",@"P=XA;P=XD,*,7.15,B;"},{"RelatedSettings","LegacyGraphicsMode;ProgressiveCompressionThreshold;EnableHeavyweightCompression"},{"DependsOn","LegacyGraphicsMode"},{"NamePrefix","GraphicsPolicies"},{"Template.Parameter.phase","$cpt:Phase.User"},{"Template.Parameter.path","GraphicsPolicies"},{"Template.Parameter.name","ProgressiveCompressionLevel"},{"Template.EditUI","Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric"},{"Template.InternalName","ProgressiveCompressionLevel"} };  
        }
    }
}
