/*
 * Holds one on/off setting for heavyweight progressive compression as a State kept in a private
 * dictionary, along with static metadata.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
namespace Obrotro.GroupPolicy.GpfxObjects.Graphics
{
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class ProgressiveHeavyweightCompression
    {
        readonly Dictionary<string, object> _properties;
        public ProgressiveHeavyweightCompression()
        {
            _properties = new Dictionary<string, object>();
        }
        [Description("SettingParameter"), DataMember]
        public State State
        {
            // Throws KeyNotFoundException until State is assigned.
            get { return (State)_properties["State"]; }
            set { _properties["State"] = value; }
        }
        public void Validate()
        {
        }
        public static Dictionary<string,string> ReadMetadata()
        {
            // The template name EnableHeavyweightCompression differs from the class name, and the
            // two progressive compression settings list it under that name in RelatedSettings. A
            // rename has to keep them in step.
            return new Dictionary<string,string>(StringComparer.OrdinalIgnoreCase) { {"ObrotroCategory",@"ICA\VisualDisplay\StillImages"},{"LegacyName0",@"ICA\Graphics\ImageCompression\ProgressiveHeavyweightCompression"},{"default","false"},{"UI_EnabledDisabled",""},{"ExternalName","ProgressiveHeavyweightCompression"},{"sv",@"P=XA;P=XD,*,7.15,B;"},{"RelatedSettings","ProgressiveCompressionLevel;ProgressiveCompressionThreshold"},{"NamePrefix","GraphicsPolicies"},{"Template.Parameter.phase","$cpt:Phase.User"},{"Template.Parameter.path","GraphicsPolicies"},{"Template.Parameter.name","EnableHeavyweightCompression"},{"Template.EditUI","Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny"},{"Template.InternalName","EnableHeavyweightCompression"} };  
        }
    }
}
