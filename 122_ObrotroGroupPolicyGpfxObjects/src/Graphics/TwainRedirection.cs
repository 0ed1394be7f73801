/*
 * Holds one allow/deny setting as a StateAllowed value in a private dictionary. Its static
 * metadata lists both a default and a secure default.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
namespace Obrotro.GroupPolicy.GpfxObjects.Graphics
{
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class TwainRedirection
    {
        readonly Dictionary<string, object> _properties;
        public TwainRedirection()
        {
            _properties = new Dictionary<string, object>();
        }
        [Description("SettingParameter"), DataMember]
        public StateAllowed State
        {
            // Throws KeyNotFoundException until State is assigned.
            get { return (StateAllowed)_properties["State"]; }
            set { _properties["State"] = value; }
        }
        public void Validate()
        {
        }
        public static Dictionary<string,string> ReadMetadata()
        {
            // The metadata carries "default" as "true" and "secureDefault" as "false". The class
            // applies neither, so any choice between them happens wherever this table is read.
            return new Dictionary<string,string>(StringComparer.OrdinalIgnoreCase) { {"ObrotroCategory","ICA\\TWAINDevices"},{"default","true"},{"secureDefault","false"},{"ExternalName","TwainRedirection"},{"sv",@"P=XA;P=XD,5.2,*,B;"},{"RelatedSettings","TWAINCompressionLevel;LimitTwainBw;LimitTwainBwPercent"},{"NamePrefix","GraphicsPolicies"},{"Template.Parameter.phase","$cpt:Phase.User"},{"Template.Parameter.path","GraphicsPolicies"},{"Template.Parameter.name","TWAINRedirectionEnable"},{"Template.EditUI","Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny"},{"Template.InternalName","TWAINRedirectionEnable"} };  
        }
    }
}
