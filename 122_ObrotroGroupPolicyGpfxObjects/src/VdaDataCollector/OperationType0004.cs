/*
 * Holds an EnumOperationType selection and its state in one private dictionary, and supplies
 * static metadata that files the selection under the numbered path ending "0004". The two
 * properties read and write the same storage; Value defaults to Timer, and State has no default.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Obrotro.GroupPolicy.GpfxObjects.VdaDataCollector
{
    [DataContract]
    [Description("ObrotroGpfxSetting")]
    public sealed class OperationType0004
    {
        #region Constructor

        public OperationType0004()
        {
            _properties = new Dictionary<string, object>();
        }

        #endregion

        #region Properties

        [DataMember]
        public StateDefault State
        {
            // Throws KeyNotFoundException until State is assigned, so it must be set before
            // reading it or serializing the object.
            get { return (StateDefault) _properties["State"]; }
            set { _properties["State"] = value; }
        }

        [DataMember]
        [Description("SettingParameter")]
        public EnumOperationType Value
        {
            // Gives EnumOperationType.Timer while no entry exists, matching the "default" metadata
            // value "Timer"; a stored entry is unboxed to the enum.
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
            // Keys compare without regard to case, yet "EditUI" and "Template.EditUI" are two
            // entries. Only the "0004" path and the internal name differ from the sibling numbered
            // classes.
            var metadata = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                {"LoopCount", "50"},{"ObrotroCategory", "VdaDataCollection"},{"default", "Timer"},{"enumerationType", "EnumOperationType"},{"EditUI", "SimpleEnumeration"},{"sv", "P=XD,7.24,*,B;G=VDC;S=ConfigSlot"},{"RelatedSettings", "NameSpace;ClassName;ClassId;PropertyList"},{"Template.Parameter.phase", "$cpt:Phase.Machine"},{"Template.Parameter.path", "VdaDataCollection\\Config\\0004"},{"Template.Parameter.name", "OperationType"},{"Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric"},{"Template.InternalName", "OperationType0004"}
            };
            return metadata;
        }
    }
}
