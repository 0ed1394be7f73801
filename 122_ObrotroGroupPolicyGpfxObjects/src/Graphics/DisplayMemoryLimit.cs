/*
 * Holds an integer policy setting and its State in a private dictionary keyed by property name.
 * The Value setter enforces the lower bound that ReadMetadata also publishes as ValidationMin.
 * Value carries the SettingParameter tag, while State is serialized as a plain data member.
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
    public sealed class DisplayMemoryLimit
    {
        readonly Dictionary<string, object> _properties;
        public DisplayMemoryLimit()
        {
            _properties = new Dictionary<string, object>();
        }
        [DataMember]
        public StateDefault State
        {
            // Throws KeyNotFoundException if it is read before being assigned.
            get { return (StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }
        [Description("SettingParameter"), DataMember]
        public int Value
        {
            // An unset Value reads as 0, which matches the metadata default of "0".
            get { return _properties.ContainsKey("Value") ? (int)_properties["Value"] : 0; }
            set
            {
                // A negative input such as -1 throws InvalidOperationException with the localized
                // message and leaves any stored value as it was. Inputs of 0 and above are stored.
                if(value < 0 || value > 0x7FFFFFFF)
                {
                    throw new System.InvalidOperationException(Resources.Graphics.MaxDisplayMemory_ValidationMessage);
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
            // ValidationMessage holds the resource path as text, not the resolved message. The
            // template name MaxDisplayMemory is the name other settings use in RelatedSettings.
            return new Dictionary<string,string>(StringComparer.OrdinalIgnoreCase) { {"ObrotroCategory","ICA\\Graphics"},{"default","0"},{"ValidationMin","0"},{"ValidationMax","0x7fffffff"},{"ValidationMessage","Resources.Graphics.MaxDisplayMemory_ValidationMessage"},{"ExternalName","DisplayMemoryLimit"},{"sv",@"P=XA;P=XD,*,*,B;"},{"RelatedSettings",@"DisplayDegradePolicy;DisplayDegradeNotifyUser;MaxColorDepth"},{"NamePrefix","GraphicsPolicies"},{"Template.Parameter.phase","$cpt:Phase.Machine"},{"Template.Parameter.path","GraphicsPolicies"},{"Template.Parameter.name","MaxDisplayMemory"},{"Template.EditUI","Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric"},{"Template.InternalName","MaxDisplayMemory"} };  
        }
    }
}
