/*
 * Keeps one integer setting and its state in a private string-keyed property bag, and supplies
 * fixed metadata for it through a static method. State and Value both go through the bag under the
 * keys "State" and "Value", so the bag has to exist first. The constructor and the deserialization
 * hook each create an empty one.
 */
#region References
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
#endregion

namespace Obrotro.GroupPolicy.GpfxObjects.VdaDataCollector
{
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class ClassId0000
    {
        private Dictionary<string, object> _properties; 

        /// <summary>
        /// Deserialization does not run the constructor, so this hook creates the bag before the
        /// serializer assigns State and Value.
        /// </summary>
        [OnDeserializing]
        private void OnDeserializing(StreamingContext context)
        {
            _properties = new Dictionary<string, object>();
        }

        public ClassId0000()
        {
            _properties = new Dictionary<string, object>(); 
        }
        
        [DataMember]
        public StateDefault State
        {
            // Throws KeyNotFoundException until State has been set, as there is no fallback.
            get { return (StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        [DataMember]
        [Description("SettingParameter")]
        public int Value
        {
            get
            {
                // An unset Value reads as 0, the same as the "default" metadata entry.
                if (!_properties.ContainsKey("Value"))
                {
                    return 0;
                }

                return (int)_properties["Value"];
            }
            set { _properties["Value"] = value; }
        }

        public void Validate()
        {

        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // Returns a new dictionary on each call, with keys matched case-insensitively.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                { "LoopCount", "50"},
                { "ObrotroCategory", "VdaDataCollection"},
                { "default", "0"},
                { "sv", "P=XD,7.24,*,B;G=VDC;S=ConfigSlot"},
                { "RelatedSettings", "OperationType;NameSpace;ClassName;PropertyList"},
                { "Template.Parameter.phase", "$cpt:Phase.Machine"},
                { "Template.Parameter.path", "VdaDataCollection\\Config\\0000"},
                { "Template.Parameter.name", "ClassId"},
                { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric"},
                { "Template.InternalName", "ClassId0000"},
            };
        }
	}
}
