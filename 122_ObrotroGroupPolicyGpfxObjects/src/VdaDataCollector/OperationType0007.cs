/*
 * Holds an EnumOperationType choice and its state in a private dictionary, and returns static
 * metadata that files the choice under the numbered path ending "0007". Both properties use the
 * same dictionary; only Value supplies a fallback, namely Timer.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Obrotro.GroupPolicy.GpfxObjects.VdaDataCollector
{
    [DataContract]
    [Description("ObrotroGpfxSetting")]
    public sealed class OperationType0007
    {
        #region Constructor

        public OperationType0007()
        {
            _properties = new Dictionary<string, object>();
        }

        #endregion

        #region Properties

        [DataMember]
        public StateDefault State
        {
            // Reading before assignment throws KeyNotFoundException, so State has to be set before
            // the object is read or serialized.
            get { return (StateDefault) _properties["State"]; }
            set { _properties["State"] = value; }
        }

        [DataMember]
        [Description("SettingParameter")]
        public EnumOperationType Value
        {
            // Returns EnumOperationType.Timer when the key is missing, in step with the "default"
            // metadata string "Timer"; otherwise the stored enum is unboxed.
            get { return _properties.ContainsKey("Value") ? (EnumOperationType) _properties["Value"] : EnumOperationType.Timer; }
            set { _properties["Value"] = value; }
        }

        #endregion

        #region Private Fields

        /// <summary>
        /// Storage for all the Policy Properties data
        /// </summary>
        private readonly Dictionary<string, object> _properties;

        #endregion

        public void Validate()
        {
        }

        /// <summary>
        /// Get additional scripting attributes of this class
        /// </summary>
        /// <returns>A dictionary of name-value pairs</returns>
        public static Dictionary<string, string> ReadMetadata()
        {
            // Lookups ignore case, though "EditUI" and "Template.EditUI" stay two entries. The
            // "0007" path and the internal name are the only differences from the other numbered
            // classes.
            var metadata = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                {"LoopCount", "50"},{"ObrotroCategory", "VdaDataCollection"},{"default", "Timer"},{"enumerationType", "EnumOperationType"},{"EditUI", "SimpleEnumeration"},{"sv", "P=XD,7.24,*,B;G=VDC;S=ConfigSlot"},{"RelatedSettings", "NameSpace;ClassName;ClassId;PropertyList"},{"Template.Parameter.phase", "$cpt:Phase.Machine"},{"Template.Parameter.path", "VdaDataCollection\\Config\\0007"},{"Template.Parameter.name", "OperationType"},{"Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric"},{"Template.InternalName", "OperationType0007"}
            };
            return metadata;
        }
    }
}
