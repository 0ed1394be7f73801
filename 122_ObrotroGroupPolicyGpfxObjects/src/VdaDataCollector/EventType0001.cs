/*
 * Represents one machine-phase setting for event type slot 0001. It holds a State and an
 * EnumEventType Value, both stored in a private dictionary keyed by property name. A static table
 * of metadata describes the setting.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects.VdaDataCollector
{
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class EventType0001
    {
        /// <summary>
        /// Keys are "State" and "Value", and each key is absent until its setter first runs.
        /// </summary>
        private readonly Dictionary<string, object> _properties;

        public EventType0001()
        {
            _properties = new Dictionary<string, object>();
        }

        [DataMember]
        public StateDefault State
        {
            // Reading State before it is assigned throws KeyNotFoundException from the dictionary
            // indexer.
            get { return (StateDefault) _properties["State"]; }
            set { _properties["State"] = value; }
        }

        [Description("SettingParameter")]
        [DataMember]
        public EnumEventType Value 
        {
            get
            {
                // An unset Value reads as EnumEventType.None, which matches the "default" metadata
                // entry, so keep the two in step.
                if (!_properties.ContainsKey("Value"))
                {
                    return EnumEventType.None;
                }
                return (EnumEventType)_properties["Value"];
            }

            set {  _properties["Value"] = value; }
        }

        public void Validate()
        {

        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // Each call builds a new dictionary. Keys compare case-insensitively, so a lookup of
            // "Default" finds "default", and Add throws on two keys that differ only in case.
            var metadata = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            metadata.Add("LoopCount","50");
            metadata.Add("ObrotroCategory","VdaDataCollection");
            metadata.Add("default","None");
            metadata.Add("enumerationType","EnumEventType");
            metadata.Add("EditUI","SimpleEnumeration");
            metadata.Add("sv","P=XD,7.24,*,B;G=VDC;S=ConfigSlot");
            metadata.Add("RelatedSettings","OperationType;NameSpace;ClassName;ClassId;PropertyList");
            metadata.Add("Template.Parameter.phase","$cpt:Phase.Machine");
            // The slot suffix here matches the class name and Template.InternalName.
            metadata.Add("Template.Parameter.path","VdaDataCollection\\Config\\0001");
            metadata.Add("Template.Parameter.name","EventType");
            metadata.Add("Template.EditUI","Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric");
            metadata.Add("Template.InternalName","EventType0001");
            return metadata;
        }
    }
}
