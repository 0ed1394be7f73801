/*
 * Keeps one numeric setting, made of an enum State and an int Value, in a private dictionary keyed
 * by name, and provides fixed descriptor metadata through ReadMetadata. That metadata differs from
 * the other ClassId classes shown here only in its template path, which ends in 0049, and its
 * internal name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Obrotro.GroupPolicy.GpfxObjects.VdaDataCollector
{
    /// <summary>
    /// Default Value:		0
    /// </summary>
    [Description("ObrotroGpfxSetting")]
    [System.Runtime.Serialization.DataContract]
    public sealed class ClassId0049
    {
        /// <summary>
        /// Shared store for State and Value. Each setter overwrites its own key, so setting a
        /// property again keeps a single entry.
        /// </summary>
        private readonly Dictionary<string, object> _properties;

        public ClassId0049()
        {
            _properties = new Dictionary<string, object>();
        }

        [System.Runtime.Serialization.DataMember]
        public StateDefault State
        {
            // Reading State before it has been set throws KeyNotFoundException.
            get { return (StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        [Description("SettingParameter")]
        [System.Runtime.Serialization.DataMember]
        public int Value
        {
            get 
            { 
                // An unset Value reads as 0, which matches the "default" entry in ReadMetadata.
                // Only the int setter writes this key, so the unboxing cast always meets an int.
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
            // A new case-insensitive dictionary is returned on every call, so callers may change
            // it without affecting other callers.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
                {"LoopCount", "50"},
                {"ObrotroCategory", "VdaDataCollection"},
                {"default", "0"},
                {"sv", "P=XD,7.24,*,B;G=VDC;S=ConfigSlot"},
                {"RelatedSettings", "OperationType;NameSpace;ClassName;PropertyList"},
                {"Template.Parameter.phase", "$cpt:Phase.Machine"},
                {"Template.Parameter.path", "VdaDataCollection\\Config\\0049"},
                {"Template.Parameter.name", "ClassId"},
                {"Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric"},
                {"Template.InternalName", "ClassId0049"}
            };
        }
    }
}
