/*
 * Stores an integer setting with a default of 5 and its state in a private dictionary, and returns
 * static metadata describing the setting's default and numeric editor. The two properties share
 * the dictionary, and only Value falls back when its key is missing.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Obrotro.GroupPolicy.GpfxObjects.VdaDataCollector
{
    [DataContract]
    [Description("ObrotroGpfxSetting")]
    public sealed class PayloadChunkSizeKB
    {
        #region Constructor

        public PayloadChunkSizeKB()
        {
            _properties = new Dictionary<string, object>();
        }

        #endregion

        #region Properties

        [DataMember]
        public StateDefault State
        {
            // Throws KeyNotFoundException until State has been assigned, so set it before reading
            // or serializing.
            get { return (StateDefault) _properties["State"]; }
            set { _properties["State"] = value; }
        }

        [DataMember]
        [Description("SettingParameter")]
        public int Value
        {
            // With no stored entry this returns 5, matching the "default" string "5" in
            // ReadMetadata; after setting 64, reading returns 64.
            get { return _properties.ContainsKey("Value") ? (int) _properties["Value"] : 5; }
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
            // Each call builds a new case-insensitive dictionary, so callers own their copy and
            // "DEFAULT" finds the same entry as "default".
            var metadata = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                {"ObrotroCategory", "VdaDataCollection"},{"default", "5"},{"sv", "P=XD,7.24,*,B;G=VDC;S=ConfigSlot"},{"Template.Parameter.phase", "$cpt:Phase.Machine"},{"Template.Parameter.path", "VdaDataCollection"},{"Template.Parameter.name", "PayloadChunkSizeKB"},{"Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric"},{"Template.InternalName", "PayloadChunkSizeKB"}
            };
            return metadata;
        }
    }
}
