/*
 * Represents a single string setting whose State and Value are stored by name in a private
 * dictionary, alongside a static method returning a new metadata table. A fresh instance has no
 * State yet, so reading it throws.
 */
namespace Obrotro.GroupPolicy.GpfxObjects.VdaDataCollector
{
    using System;
    using System.ComponentModel;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// Defines ObrotroGpfxSetting: VdaDataCollection -> ClassName0008.
    /// </summary>
    [Description("ObrotroGpfxSetting")]
    [System.Runtime.Serialization.DataContract]
    public sealed class ClassName0008
    {
        /// <summary>
        /// The keys are the property names "State" and "Value"; they are absent until set.
        /// </summary>
        private readonly Dictionary<string, object> _properties = new Dictionary<string, object>();

        [System.Runtime.Serialization.DataMember]
        public StateDefault State
        {
            // KeyNotFoundException results if State is read before any assignment.
            get { return (StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        /// <summary>Setting parameter : ClassName0008 Value.</summary>
        [Description("SettingParameter")]
        [System.Runtime.Serialization.DataMember]
        public string Value
        {
            get
            {
              // An unset Value reads as "", the same text as the "default" entry in the metadata.
              if (!_properties.ContainsKey("Value"))
              {
                return "";
              }
              return (string)_properties["Value"];
            }
            set { _properties["Value"] = value; }
        }

        public ClassName0008()
        {
        }

        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
              // Each call returns a new dictionary built with OrdinalIgnoreCase; path and
              // InternalName are the entries that carry this class's number.
              return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
              {
                  { "LoopCount", "50" },
                  { "ObrotroCategory", "VdaDataCollection" },
                  { "default", "" },
                  { "sv", "P=XD,7.24,*,B;G=VDC;S=ConfigSlot" },
                  { "RelatedSettings", "OperationType;NameSpace;ClassId;PropertyList" },
                  { "Template.Parameter.phase", "$cpt:Phase.Machine" },
                  { "Template.Parameter.path", "VdaDataCollection\\Config\\0008" },
                  { "Template.Parameter.name", "ClassName" },
                  { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString" },
                  { "Template.InternalName", "ClassName0008" },
              };
        }
    }
}
