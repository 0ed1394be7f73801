/*
 * Holds one on/off policy setting whose only value is State. State is stored in a private
 * dictionary under the key "State", and the static ReadMetadata describes the setting.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
namespace Obrotro.GroupPolicy.GpfxObjects.Graphics
{
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class DisplayDegradeUserNotification
    {
        readonly Dictionary<string, object> _properties;
        public DisplayDegradeUserNotification()
        {
            _properties = new Dictionary<string, object>();
        }
        [Description("SettingParameter"), DataMember]
        public State State
        {
            // Reading State before it is set throws KeyNotFoundException. Setting it again
            // overwrites the entry rather than adding a duplicate.
            get { return (State)_properties["State"]; }
            set { _properties["State"] = value; }
        }
        public void Validate()
        {
        }
        public static Dictionary<string,string> ReadMetadata()
        {
            // Each call builds a new dictionary with OrdinalIgnoreCase keys, so "Default" finds
            // the "default" entry and a caller's edits stay local. Its template name,
            // DisplayDegradeNotifyUser, is the one other settings list as related.
            return new Dictionary<string,string>(StringComparer.OrdinalIgnoreCase) { {"ObrotroCategory","ICA\\Graphics"},{"default","false"},{"UI_EnabledDisabled",""},{"ExternalName","DisplayDegradeUserNotification"},{"sv",@"P=XA;P=XD,7.0,7.15,M;"},{"RelatedSettings","DisplayDegradePolicy;MaxColorDepth;MaxDisplayMemory"},{"NamePrefix","GraphicsPolicies"},{"Template.Parameter.phase","$cpt:Phase.Machine"},{"Template.Parameter.path","GraphicsPolicies"},{"Template.Parameter.name","DisplayDegradeNotifyUser"},{"Template.EditUI","Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny"},{"Template.InternalName","DisplayDegradeNotifyUser"} };  
        }
    }
}
