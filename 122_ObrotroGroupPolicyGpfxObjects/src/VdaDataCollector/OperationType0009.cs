/*
 * Stores an EnumOperationType choice plus its state in one private dictionary, and returns static
 * metadata that locates the choice under the numbered path ending "0009". Both properties share
 * storage; Value falls back to Timer, State does not.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Obrotro.GroupPolicy.GpfxObjects.VdaDataCollector
{
    [DataContract]
    [Description("ObrotroGpfxSetting")]
    public sealed class OperationType0009
    {
        #region Constructor

        public OperationType0009()
        {
            _properties = new Dictionary<string, object>();
        }

        #endregion

        #region Properties

        [DataMember]
        public StateDefault State
        {
            // The indexer throws KeyNotFoundException until State is assigned, so set it before
            // any read, including one made during serialization.
            get { return (StateDefault) _properties["State"]; }
            set { _properties["State"] = value; }
        }

        [DataMember]
        [Description("SettingParameter")]
        public EnumOperationType Value
        {
            // Without a stored entry the result is EnumOperationType.Timer, the same as the
            // metadata "default" of "Timer"; a stored entry is unboxed to the enum.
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
            // Keys compare case-insensitively, but "EditUI" and "Template.EditUI" remain distinct.
            // Only the "0009" path and the internal name set this class apart from the other
            // numbered ones.
            var metadata = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                {"LoopCount", "50"},{"ObrotroCategory", "VdaDataCollection"},{"default", "Timer"},{"enumerationType", "EnumOperationType"},{"EditUI", "SimpleEnumeration"},{"sv", "P=XD,7.24,*,B;G=VDC;S=ConfigSlot"},{"RelatedSettings", "NameSpace;ClassName;ClassId;PropertyList"},{"Template.Parameter.phase", "$cpt:Phase.Machine"},{"Template.Parameter.path", "VdaDataCollection\\Config\\0009"},{"Template.Parameter.name", "OperationType"},{"Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric"},{"Template.InternalName", "OperationType0009"}
            };
            return metadata;
        }
    }
}
