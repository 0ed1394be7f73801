/*
 * Holds one policy setting made of a State and an enumerated Value, both kept in a private
 * dictionary keyed by property name, plus a static table that describes the setting. Nothing is
 * stored until a setter runs. ReadMetadata needs no instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
namespace Obrotro.GroupPolicy.GpfxObjects.Graphics
{
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class DisplayDegradePreference
    {
        readonly Dictionary<string, object> _properties;
        public DisplayDegradePreference()
        {
            _properties = new Dictionary<string, object>();
        }
        [DataMember]
        public StateDefault State
        {
            // There is no fallback here. Reading State before it is assigned throws
            // KeyNotFoundException, and serializing the object reads this getter.
            get { return (StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }
        [Description("SettingParameter"), DataMember]
        public DisplayDegradePreferenceOption Value
        {
            // With no stored entry the getter returns ColorDepth and adds no key, so a fresh
            // instance reports ColorDepth.
            get { return _properties.ContainsKey("Value") ? (DisplayDegradePreferenceOption)_properties["Value"] : DisplayDegradePreferenceOption.ColorDepth; }
            set { _properties["Value"] = value; }
        }
        public void Validate()
        {
        }
        public static Dictionary<string,string> ReadMetadata()
        {
            // The internal and template name is DisplayDegradePolicy, not the class name. Other
            // settings' RelatedSettings lists refer to that name, so a rename has to change them
            // together.
            return new Dictionary<string,string>(StringComparer.OrdinalIgnoreCase) { {"ObrotroCategory","ICA\\Graphics"},{"enumerationType","EnumDisplayDegrade"},{"EditUI","SimpleEnumeration"},{"default","DEGRADE_COLOR_DEPTH_FIRST"},{"ExternalName","DisplayDegradePreference"},{"sv",@"P=XA;P=XD,*,7.15,B;"},{"RelatedSettings",@"DisplayDegradeNotifyUser;MaxColorDepth"},{"NamePrefix","GraphicsPolicies"},{"Template.Parameter.phase","$cpt:Phase.Machine"},{"Template.Parameter.path","GraphicsPolicies"},{"Template.Parameter.name","DisplayDegradePolicy"},{"Template.EditUI","Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric"},{"Template.InternalName","DisplayDegradePolicy"} };  
        }
    }
}
