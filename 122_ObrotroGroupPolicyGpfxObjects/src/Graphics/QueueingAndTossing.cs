/*
 * Holds one on/off graphics setting as a State kept in a private dictionary, with static metadata
 * describing it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
namespace Obrotro.GroupPolicy.GpfxObjects.Graphics
{
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class QueueingAndTossing
    {
        readonly Dictionary<string, object> _properties;
        public QueueingAndTossing()
        {
            _properties = new Dictionary<string, object>();
        }
        [Description("SettingParameter"), DataMember]
        public State State
        {
            // Reading State before assignment throws KeyNotFoundException.
            get { return (State)_properties["State"]; }
            set { _properties["State"] = value; }
        }
        public void Validate()
        {
        }
        public static Dictionary<string,string> ReadMetadata()
        {
            // The template name is AllowQueueandToss rather than the class name. The default
            // "true" is description only and is not applied by the getter.
            return new Dictionary<string,string>(StringComparer.OrdinalIgnoreCase) { {"ObrotroCategory","ICA\\Graphics"},{"default","true"},{"UI_EnabledDisabled",""},{"ExternalName","QueueingAndTossing"},{"sv",@"P=XA;P=XD,*,7.15,B;"},{"NamePrefix","GraphicsPolicies"},{"Template.Parameter.phase","$cpt:Phase.Machine"},{"Template.Parameter.path","GraphicsPolicies"},{"Template.Parameter.name","AllowQueueandToss"},{"Template.EditUI","Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny"},{"Template.InternalName","AllowQueueandToss"} };  
        }
    }
}
