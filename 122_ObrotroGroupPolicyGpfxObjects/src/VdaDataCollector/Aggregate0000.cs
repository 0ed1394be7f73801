/*
 * Keeps a single setting whose only parameter is State, stored in a private dictionary keyed by
 * name, and provides fixed descriptor metadata through ReadMetadata. Unlike the ClassId classes
 * shown here, it has no Value property. Its metadata default is "false", its editor entry differs,
 * and its template path ends in 0000.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Obrotro.GroupPolicy.GpfxObjects.VdaDataCollector
{
    [Description("ObrotroGpfxSetting")]
    [System.Runtime.Serialization.DataContract]
    public sealed class Aggregate0000
    {
        /// <summary>
        /// Sole store for State. The reference is readonly, so one dictionary lives for the whole
        /// instance, and each set overwrites the "State" key.
        /// </summary>
        private readonly Dictionary<string, object> _properties;

        /// <summary>
        /// Default Constructor.
        /// </summary>
        public Aggregate0000()
        {
            _properties = new Dictionary<string, object>();
        }
        #region Constraint Properties

        [Description("SettingParameter")]
        [System.Runtime.Serialization.DataMember]
        public StateAllowed State
        {
            // No fallback is given here, so reading State before any assignment throws
            // KeyNotFoundException.
            get { return (StateAllowed)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        #endregion

        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // A new dictionary is built on each call, so a caller that edits the result does not
            // change later results. Keys compare ordinally ignoring case, so "Default" finds
            // "default".
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
                {"LoopCount", "50"},
                {"ObrotroCategory", "VdaDataCollection"},
                {"default", "false"},
                {"sv", "P=XD,7.24,*,B;G=VDC;S=ConfigSlot"},
                {"RelatedSettings", "OperationType;NameSpace;ClassName;PropertyList"},
                {"Template.Parameter.phase", "$cpt:Phase.Machine"},
                {"Template.Parameter.path", "VdaDataCollection\\Config\\0000"},
                {"Template.Parameter.name", "Aggregate"},
                {"Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny"},
                {"Template.InternalName", "Aggregate0000"}
            };
        }
    }
}
