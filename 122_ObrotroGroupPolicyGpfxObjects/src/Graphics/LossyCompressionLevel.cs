/*
 * Holds a policy setting made of a State and an enumerated compression Value in a private
 * dictionary, with static metadata that pairs it with the threshold setting. The two properties
 * are independent entries, so either can be set first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
namespace Obrotro.GroupPolicy.GpfxObjects.Graphics
{
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class LossyCompressionLevel
    {
        readonly Dictionary<string, object> _properties;
        public LossyCompressionLevel()
        {
            _properties = new Dictionary<string, object>();
        }
        [DataMember]
        public StateDefault State
        {
            // Reading State before any assignment throws KeyNotFoundException.
            get { return (StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }
        [Description("SettingParameter"), DataMember]
        public LossyCompressionLevelOption Value
        {
            // Falls back to Medium when Value has not been set, without writing that default into
            // the dictionary.
            get { return _properties.ContainsKey("Value") ? (LossyCompressionLevelOption)_properties["Value"] : LossyCompressionLevelOption.Medium; }
            set { _properties["Value"] = value; }
        }
        public void Validate()
        {
        }
        public static Dictionary<string,string> ReadMetadata()
        {
            // LegacyName0 records an earlier category path next to the current category entry.
            // RelatedSettings points to LossyCompressionThreshold, which names this setting back
            // in its own metadata.
            return new Dictionary<string,string>(StringComparer.OrdinalIgnoreCase) { {"ObrotroCategory",@"ICA\VisualDisplay\StillImages"},{"LegacyName0",@"ICA\Graphics\ImageCompression\LossyCompressionLevel"},{"enumerationType","EnumLossy"},{"EditUI","SimpleEnumeration"},{"default","LOSSY_COMPRESSION_MEDIUM"},{"sv",@"P=XA;P=XD,*,7.15,B;"},{"RelatedSettings","LossyCompressionThreshold"},{"NamePrefix","GraphicsPolicies"},{"Template.Parameter.phase","$cpt:Phase.User"},{"Template.Parameter.path","GraphicsPolicies"},{"Template.Parameter.name","LossyCompressionLevel"},{"Template.EditUI","Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric"},{"Template.InternalName","LossyCompressionLevel"} };  
        }
    }
}
