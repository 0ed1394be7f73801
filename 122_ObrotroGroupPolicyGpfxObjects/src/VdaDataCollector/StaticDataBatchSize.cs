/*
 * Keeps an integer setting with a default of 1 together with its state in a private dictionary,
 * and supplies static metadata for its default, path and numeric editor. State and Value share
 * that dictionary; only Value has a fallback.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Obrotro.GroupPolicy.GpfxObjects.VdaDataCollector
{
    [DataContract]
    [Description("ObrotroGpfxSetting")]
    public sealed class StaticDataBatchSize
    {
        #region Constructor

        public StaticDataBatchSize()
        {
            _properties = new Dictionary<string, object>();
        }

        #endregion

        #region Properties

        [DataMember]
        public StateDefault State
        {
            // Reading before State is set throws KeyNotFoundException, and so does serializing an
            // object whose State was never assigned.
            get { return (StateDefault) _properties["State"]; }
            set { _properties["State"] = value; }
        }

        [DataMember]
        [Description("SettingParameter")]
        public int Value
        {
            // A missing entry yields 1, the same as the metadata "default" of "1"; once a number
            // such as 10 is stored, that number is returned instead.
            get { return _properties.ContainsKey("Value") ? (int) _properties["Value"] : 1; }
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
            // A new dictionary with an ordinal case-insensitive comparer is returned per call, so
            // modifying it leaves later calls unaffected and key case does not matter.
            var metadata = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                {"ObrotroCategory", "VdaDataCollection"},{"default", "1"},{"sv", "P=XD,7.24,*,B;G=VDC;S=ConfigSlot"},{"Template.Parameter.phase", "$cpt:Phase.Machine"},{"Template.Parameter.path", "VdaDataCollection"},{"Template.Parameter.name", "StaticDataBatchSize"},{"Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric"},{"Template.InternalName", "StaticDataBatchSize"}
            };
            return metadata;
        }
    }
}
