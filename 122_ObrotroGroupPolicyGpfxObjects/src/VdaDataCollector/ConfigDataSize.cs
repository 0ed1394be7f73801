/*
 * Stores an integer setting and its state in a private dictionary, and supplies static metadata
 * describing the setting's default and editor. Both properties share that dictionary, so a value
 * exists only after its setter has run; otherwise Value falls back to its default.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Obrotro.GroupPolicy.GpfxObjects.VdaDataCollector
{
    [DataContract]
    [Description("ObrotroGpfxSetting")]
    public sealed class ConfigDataSize
    {
        #region Constructor

        public ConfigDataSize()
        {
            _properties = new Dictionary<string, object>();
        }

        #endregion

        #region Properties

        [DataMember]
        public StateDefault State
        {
            // Throws KeyNotFoundException until State has been assigned, so set it before reading
            // or serializing the object.
            get { return (StateDefault) _properties["State"]; }
            set { _properties["State"] = value; }
        }

        [DataMember]
        [Description("SettingParameter")]
        public int Value
        {
            // With no stored entry the result is 0, the same as the "default" of "0" in
            // ReadMetadata; after setting 12, reading returns 12.
            get { return _properties.ContainsKey("Value") ? (int) _properties["Value"] : 0; }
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
            // A fresh case-insensitive dictionary is built on each call, so a lookup of "Default"
            // also finds "default", and callers may modify the result freely.
            var metadata = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                {"ObrotroCategory", "VdaDataCollection"},{"default", "0"},{"sv", "P=XD,7.24,*,B;G=VDC;S=ConfigSlot"},{"Template.Parameter.phase", "$cpt:Phase.Machine"},{"Template.Parameter.path", "VdaDataCollection"},{"Template.Parameter.name", "ConfigDataSize"},{"Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric"},{"Template.InternalName", "ConfigDataSize"}
            };
            return metadata;
        }
    }
}
