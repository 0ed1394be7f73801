/*
 * Holds one on/off setting for moving-image compression as a dictionary-backed State, plus static
 * metadata that links it to two related settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
namespace Obrotro.GroupPolicy.GpfxObjects.Graphics
{
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class MovingImageCompressionConfiguration
    {
        readonly Dictionary<string, object> _properties;
        public MovingImageCompressionConfiguration()
        {
            _properties = new Dictionary<string, object>();
        }
        [Description("SettingParameter"), DataMember]
        public State State
        {
            // Reading State before it has been assigned throws KeyNotFoundException.
            get { return (State)_properties["State"]; }
            set { _properties["State"] = value; }
        }
        public void Validate()
        {
        }
        public static Dictionary<string,string> ReadMetadata()
        {
            // The metadata default is "true", but the getter above does not use it.
            // RelatedSettings names LegacyGraphicsMode and UseVideoCodecForCompression by their
            // template names.
            return new Dictionary<string,string>(StringComparer.OrdinalIgnoreCase) { {"ObrotroCategory",@"ICA\VisualDisplay\MovingImages"},{"default","true"},{"UI_EnabledDisabled",""},{"sv",@"P=XA,6.5;P=XD,5.2,7.15,B;"},{"RelatedSettings","LegacyGraphicsMode;UseVideoCodecForCompression"},{"NamePrefix","GraphicsPolicies"},{"Template.Parameter.phase","$cpt:Phase.User"},{"Template.Parameter.path","GraphicsPolicies"},{"Template.Parameter.name","MovingImageCompressionConfiguration"},{"Template.EditUI","Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny"},{"Template.InternalName","MovingImageCompressionConfiguration"} };  
        }
    }
}
