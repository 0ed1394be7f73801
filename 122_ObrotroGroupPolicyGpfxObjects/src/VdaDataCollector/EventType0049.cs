/*
 * Stores State and an EnumEventType Value for one setting in a private dictionary and exposes a
 * static method returning a new metadata map. Value falls back to None when unset, but State has
 * no fallback.
 */
namespace Obrotro.GroupPolicy.GpfxObjects.VdaDataCollector
{
    using System;
    using System.ComponentModel;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// Defines ObrotroGpfxSetting: VdaDataCollection -> EventType0049.
    /// </summary>
    [Description("ObrotroGpfxSetting")]
    [System.Runtime.Serialization.DataContract]
    public sealed class EventType0049
    {
        /// <summary>
        /// Per-instance storage shared by the State and Value properties; it is empty until they
        /// are set.
        /// </summary>
        private readonly Dictionary<string, object> _properties = new Dictionary<string, object>();

        [System.Runtime.Serialization.DataMember]
        public StateDefault State
        {
            // Reading State before any assignment throws KeyNotFoundException.
            get { return (StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        /// <summary>Setting parameter : EventType0049 Value.</summary>
        [Description("SettingParameter")]
        [System.Runtime.Serialization.DataMember]
        public EnumEventType Value
        {
            get
            {
              // The key test lets a fresh object report EnumEventType.None instead of throwing.
              if (!_properties.ContainsKey("Value"))
              {
                return EnumEventType.None;
              }
              return (EnumEventType)_properties["Value"];
            }
            // Adds the boxed enum on the first write and overwrites it after that.
            set { _properties["Value"] = value; }
        }

        public EventType0049()
        {
        }

        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
              // The collection initializer's Add throws ArgumentException on a duplicate key, even
              // one that differs only by case; a new map is built per call, with "enumerationType"
              // naming the Value's enum.
              return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
              {
                  { "LoopCount", "50" },
                  { "ObrotroCategory", "VdaDataCollection" },
                  { "default", "None" },
                  { "enumerationType", "EnumEventType" },
                  { "EditUI", "SimpleEnumeration" },
                  { "sv", "P=XD,7.24,*,B;G=VDC;S=ConfigSlot" },
                  { "RelatedSettings", "OperationType;NameSpace;ClassName;ClassId;PropertyList" },
                  { "Template.Parameter.phase", "$cpt:Phase.Machine" },
                  { "Template.Parameter.path", "VdaDataCollection\\Config\\0049" },
                  { "Template.Parameter.name", "EventType" },
                  { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric" },
                  { "Template.InternalName", "EventType0049" },
              };
        }
    }
}
