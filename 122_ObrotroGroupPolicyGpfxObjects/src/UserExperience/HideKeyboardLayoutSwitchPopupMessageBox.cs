/*
 * Holds one allow/deny keyboard setting as a StateAllowed value in a private dictionary, with
 * static metadata for it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
namespace Obrotro.GroupPolicy.GpfxObjects.UserExperience
{
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class HideKeyboardLayoutSwitchPopupMessageBox
    {
        readonly Dictionary<string, object> _properties;
        public HideKeyboardLayoutSwitchPopupMessageBox()
        {
            _properties = new Dictionary<string, object>();
        }
        [Description("SettingParameter"), DataMember]
        public StateAllowed State
        {
            // Reading State before it has been assigned throws KeyNotFoundException.
            get { return (StateAllowed)_properties["State"]; }
            set { _properties["State"] = value; }
        }
        public void Validate()
        {
        }
        public static Dictionary<string,string> ReadMetadata()
        {
            // Unlike the graphics settings, NamePrefix and the template path are UXPolicies and
            // the phase value begins with "$gpfx:". The default is "false".
            return new Dictionary<string,string>(StringComparer.OrdinalIgnoreCase) { {"ObrotroCategory","ICA\\KeyboardAndIME"},{"default","false"},{"sv","P=XD,7.26,*,B;"},{"RelatedSettings","ClientKeyboardLayoutSyncAndIME"},{"NamePrefix","UXPolicies"},{"Template.Parameter.phase","$gpfx:Phase.User"},{"Template.Parameter.path","UXPolicies"},{"Template.Parameter.name","HideKeyboardLayoutSwitchPopupMessageBox"},{"Template.EditUI","Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny"},{"Template.InternalName","HideKeyboardLayoutSwitchPopupMessageBox"} };  
        }
    }
}
