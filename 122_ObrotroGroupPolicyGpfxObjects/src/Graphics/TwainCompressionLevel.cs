/*
 * Holds a scanner compression setting made of a State and an enumerated Value in a private
 * dictionary, with static metadata that ties it to the redirection setting.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
namespace Obrotro.GroupPolicy.GpfxObjects.Graphics
{
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class TwainCompressionLevel
    {
        readonly Dictionary<string, object> _properties;
        public TwainCompressionLevel()
        {
            _properties = new Dictionary<string, object>();
        }
        [DataMember]
        public StateDefault State
        {
            // Reading State before assignment throws KeyNotFoundException.
            get { return (StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }
        [Description("SettingParameter"), DataMember]
        public TwainCompressionLevelOption Value
        {
            // Returns Medium when no Value has been stored, in line with the metadata default
            // "MEDIUM".
            get { return _properties.ContainsKey("Value") ? (TwainCompressionLevelOption)_properties["Value"] : TwainCompressionLevelOption.Medium; }
            set { _properties["Value"] = value; }
        }
        public void Validate()
        {
        }
        public static Dictionary<string,string> ReadMetadata()
        {
            // The template name is TWAINCompressionLevel, and the redirection setting lists it
            // under exactly that name. RelatedSettings here points back to TWAINRedirectionEnable.
            return new Dictionary<string,string>(StringComparer.OrdinalIgnoreCase) { {"ObrotroCategory","ICA\\TWAINDevices"},{"enumerationType","EnumTWAINCompressionLevel"},{"EditUI","SimpleEnumeration"},{"default","MEDIUM"},{"ExternalName","TwainCompressionLevel"},{"sv",@"P=XA;P=XD,5.2,*,B;"},{"RelatedSettings","TWAINRedirectionEnable"},{"NamePrefix","GraphicsPolicies"},{"Template.Parameter.phase","$cpt:Phase.User"},{"Template.Parameter.path","GraphicsPolicies"},{"Template.Parameter.name","TWAINCompressionLevel"},{"Template.EditUI","Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric"},{"Template.InternalName","TWAINCompressionLevel"} };  
        }
    }
}
