/*
 * Wraps a single-string setting slot in a private object dictionary that is empty after
 * construction. State and Value read and write that dictionary by fixed key names. The static
 * ReadMetadata yields its own case-insensitive string table for the slot and uses no instance
 * data.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects.VdaDataCollector
{
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class QueryCondition0047
    {
        #region Fields

        private readonly Dictionary<string, object> _properties;

        #endregion

        #region Constructors

        public QueryCondition0047()
        {
            // Construction adds no keys, so State throws on read and Value returns "" until each
            // has been assigned.
            this._properties = new Dictionary<string, object>();
        }

        #endregion

        #region Public Properties

        [DataMember]
        public StateDefault State
        {
            get { return (StateDefault)this._properties["State"]; }
            set { this._properties["State"] = value; }
        }

        [Description("SettingParameter")]
        [DataMember]
        public string Value
        {
            // The stored value is returned unchanged once the key exists, so an assigned null
            // reads back as null, not "".
            get { return (this._properties.ContainsKey("Value")) ? (string)this._properties["Value"] : ""; }
            set { this._properties["Value"] = value; }
        }
        #endregion

        #region Methods

        public void Validate()
        {

        }
        #endregion

        public static Dictionary<string, string> ReadMetadata()
        {
            // Returns a new dictionary each call; OrdinalIgnoreCase makes lookups case-blind, and
            // two keys differing only in case would throw ArgumentException.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                {"LoopCount" , "50"},
                {"ObrotroCategory" , "VdaDataCollection"},
                {"default" , ""},
                {"sv" , "P=XD,7.24,*,B;G=VDC;S=ConfigSlot"},
                {"RelatedSettings" , "OperationType;NameSpace;ClassName;ClassId;PropertyList"},
                {"Template.Parameter.phase" , "$cpt:Phase.Machine"},
                {"Template.Parameter.path" , "VdaDataCollection\\Config\\0047"},
                {"Template.Parameter.name" , "QueryCondition"},
                {"Template.EditUI" , "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString"},
                {"Template.InternalName" , "QueryCondition0047"},
            };
        }
    }





}
