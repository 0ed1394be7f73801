/*
 * Represents one machine-phase integer setting for slot 0045. It holds a State and an int Value,
 * both stored in a private dictionary keyed by property name. A static table of metadata describes
 * the setting.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects.VdaDataCollector
{
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class PushInterval0045
    {
        /// <summary>
        /// Keys are "State" and "Value", and each key is absent until its setter first runs.
        /// </summary>
        private readonly Dictionary<string, object> _properties;

        public PushInterval0045()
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
        public int Value 
        {
            get
            {
                // An unset Value falls back to 300, which matches the "Default" metadata entry.
                // For example, a new instance reads 300, and after Value = 600 it reads 600.
                if (!_properties.ContainsKey("Value"))
                {
                    return 300;
                }
                return (int)_properties["Value"];
            }

            set {  _properties["Value"] = value; }
        }

        public void Validate()
        {

        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // Each call builds a new dictionary. Keys compare case-insensitively, so a lookup of
            // "default" finds "Default".
            var metadata = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            metadata.Add("LoopCount","50");
            metadata.Add("ObrotroCategory","VdaDataCollection");
            metadata.Add("Default","300");
            metadata.Add("sv","P=XD,7.24,*,B;G=VDC;S=ConfigSlot");
            metadata.Add("RelatedSettings","OperationType;CollectionInterval;NameSpace;ClassName;ClassId;PropertyList");
            metadata.Add("NamePrefix","VdcPolicies");
            metadata.Add("Template.Parameter.phase","$cpt:Phase.Machine");
            // The slot suffix here matches the class name and Template.InternalName.
            metadata.Add("Template.Parameter.path","VdaDataCollection\\Config\\0045");
            metadata.Add("Template.Parameter.name","PushInterval");
            metadata.Add("Template.EditUI","Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric");
            metadata.Add("Template.InternalName","PushInterval0045");
            return metadata;
        }
    }
}
