/*
 * Stores an EnumOperationType choice plus its state in a private dictionary, and returns static
 * metadata that locates the choice under the numbered path ending "0003". Both properties share
 * that dictionary; only Value falls back, to Timer, when its key is missing.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Obrotro.GroupPolicy.GpfxObjects.VdaDataCollector
{
    [DataContract]
    [Description("ObrotroGpfxSetting")]
    public sealed class OperationType0003
    {
        #region Constructor

        public OperationType0003()
        {
            _properties = new Dictionary<string, object>();
        }

        #endregion

        #region Properties

        [DataMember]
        public StateDefault State
        {
            // Reading this before it is set throws KeyNotFoundException, so assign State before
            // the object is read or serialized.
            get { return (StateDefault) _properties["State"]; }
            set { _properties["State"] = value; }
        }

        [DataMember]
        [Description("SettingParameter")]
        public EnumOperationType Value
        {
            // With the key absent, the result is EnumOperationType.Timer, in line with the
            // metadata "default" of "Timer"; otherwise the stored boxed enum is returned.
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
            // Key matching ignores case, though "EditUI" and "Template.EditUI" are separate
            // entries. Only the path ending "0003" and the internal name set this class apart from
            // the other numbered ones.
            var metadata = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                {"LoopCount", "50"},{"ObrotroCategory", "VdaDataCollection"},{"default", "Timer"},{"enumerationType", "EnumOperationType"},{"EditUI", "SimpleEnumeration"},{"sv", "P=XD,7.24,*,B;G=VDC;S=ConfigSlot"},{"RelatedSettings", "NameSpace;ClassName;ClassId;PropertyList"},{"Template.Parameter.phase", "$cpt:Phase.Machine"},{"Template.Parameter.path", "VdaDataCollection\\Config\\0003"},{"Template.Parameter.name", "OperationType"},{"Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric"},{"Template.InternalName", "OperationType0003"}
            };
            return metadata;
        }
    }
}
