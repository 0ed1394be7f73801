/*
 * Stores a string setting and its state in a private dictionary, and offers static metadata for
 * its default, location and editor. State and Value read and write that one dictionary, and only
 * Value has a fallback when nothing was stored.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Obrotro.GroupPolicy.GpfxObjects.VdaDataCollector
{
    [DataContract]
    [Description("ObrotroGpfxSetting")]
    public sealed class ConfigVersion
    {
        #region Constructor

        public ConfigVersion()
        {
            _properties = new Dictionary<string, object>();
        }

        #endregion

        #region Properties

        [DataMember]
        public StateDefault State
        {
            // The dictionary indexer throws KeyNotFoundException when State was never set, so
            // assign it before any read or serialization.
            get { return (StateDefault) _properties["State"]; }
            set { _properties["State"] = value; }
        }

        [DataMember]
        [Description("SettingParameter")]
        public string Value
        {
            // A missing key yields the empty string, which matches the "default" metadata entry.
            // Storing null still creates the key, so the cast then returns null rather than the
            // empty string.
            get { return _properties.ContainsKey("Value") ? (string) _properties["Value"] : @""; }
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
            // Keys match ignoring case, and each call returns a new instance that a caller can
            // change without affecting later calls.
            var metadata = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                {"ObrotroCategory", "VdaDataCollection"},{"default", ""},{"sv", "P=XD,7.24,*,B;G=VDC;S=ConfigSlot"},{"Template.Parameter.phase", "$cpt:Phase.Machine"},{"Template.Parameter.path", "VdaDataCollection\\ConfigVersion"},{"Template.Parameter.name", "ConfigVersion"},{"Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString"},{"Template.InternalName", "ConfigVersion"}
            };
            return metadata;
        }
    }
}
