/*
 * Keeps an EnumOperationType value and its state in a private dictionary, and supplies static
 * metadata that puts the value under the numbered path ending "0002". Both properties use the same
 * dictionary; Value has a Timer fallback, while State must be assigned first.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Obrotro.GroupPolicy.GpfxObjects.VdaDataCollector
{
    [DataContract]
    [Description("ObrotroGpfxSetting")]
    public sealed class OperationType0002
    {
        #region Constructor

        public OperationType0002()
        {
            _properties = new Dictionary<string, object>();
        }

        #endregion

        #region Properties

        [DataMember]
        public StateDefault State
        {
            // Throws KeyNotFoundException when State was never assigned, so set it before any
            // read, including a serializer's read.
            get { return (StateDefault) _properties["State"]; }
            set { _properties["State"] = value; }
        }

        [DataMember]
        [Description("SettingParameter")]
        public EnumOperationType Value
        {
            // If no entry was stored, the getter yields EnumOperationType.Timer, matching the
            // "default" string "Timer"; a stored entry is cast back to the enum.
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
            // The case-insensitive comparer treats "Default" and "default" as one key, but
            // "EditUI" and "Template.EditUI" stay separate. Only the path and the internal name
            // differ from the other numbered entries.
            var metadata = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                {"LoopCount", "50"},{"ObrotroCategory", "VdaDataCollection"},{"default", "Timer"},{"enumerationType", "EnumOperationType"},{"EditUI", "SimpleEnumeration"},{"sv", "P=XD,7.24,*,B;G=VDC;S=ConfigSlot"},{"RelatedSettings", "NameSpace;ClassName;ClassId;PropertyList"},{"Template.Parameter.phase", "$cpt:Phase.Machine"},{"Template.Parameter.path", "VdaDataCollection\\Config\\0002"},{"Template.Parameter.name", "OperationType"},{"Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric"},{"Template.InternalName", "OperationType0002"}
            };
            return metadata;
        }
    }
}
