/*
 * Holds one on/off policy setting as a State kept in a private dictionary, along with a static
 * metadata table for the setting.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
namespace Obrotro.GroupPolicy.GpfxObjects.Graphics
{
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class ImageCaching
    {
        readonly Dictionary<string, object> _properties;
        public ImageCaching()
        {
            _properties = new Dictionary<string, object>();
        }
        [Description("SettingParameter"), DataMember]
        public State State
        {
            // Throws KeyNotFoundException until State has been assigned, because the dictionary
            // starts empty.
            get { return (State)_properties["State"]; }
            set { _properties["State"] = value; }
        }
        public void Validate()
        {
        }
        public static Dictionary<string,string> ReadMetadata()
        {
            // The metadata default is "true", but the class does not apply it itself: an unset
            // State still throws when read rather than returning a default.
            return new Dictionary<string,string>(StringComparer.OrdinalIgnoreCase) { {"ObrotroCategory","ICA\\Graphics"},{"default","true"},{"UI_EnabledDisabled",""},{"ExternalName","ImageCaching"},{"sv",@"P=XA;P=XD,*,7.15,B;"},{"NamePrefix","GraphicsPolicies"},{"Template.Parameter.phase","$cpt:Phase.Machine"},{"Template.Parameter.path","GraphicsPolicies"},{"Template.Parameter.name","AllowImageCaching"},{"Template.EditUI","Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny"},{"Template.InternalName","AllowImageCaching"} };  
        }
    }
}
