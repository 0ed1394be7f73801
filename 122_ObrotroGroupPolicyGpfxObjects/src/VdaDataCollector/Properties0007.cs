/*
 * Wraps a multi-string setting slot in a private object dictionary keyed by fixed names. The
 * constructor stores the given collection under "Values", and State and Values read from and write
 * to that dictionary. The static ReadMetadata yields an unrelated string table for the slot and
 * needs no instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects.VdaDataCollector
{
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class Properties0007
    {
        #region Fields

        private readonly Dictionary<string, object> _properties;

        #endregion

        #region Constructors

        public Properties0007(Collection<string> initialValues)
        {
            this._properties = new Dictionary<string, object>();

            // No copy is taken; the same collection reference, or null, flows out through Values
            // and caller edits stay visible.
            this._properties["Values"] = initialValues;
        }

        #endregion

        #region Public Properties

        [DataMember]
        public StateDefault State
        {
            // The indexer throws KeyNotFoundException until State is first assigned, because only
            // "Values" is added at construction.
            get { return (StateDefault)this._properties["State"]; }
            set { this._properties["State"] = value; }
        }

        [Description("SettingParameter")]
        [DataMember]
        public Collection<string> Values
        {
            get { return (this._properties.ContainsKey("Values")) ? (Collection<string>)this._properties["Values"] : new Collection<string>(); }
        }
        #endregion

        #region Methods

        public void Validate()
        {

        }
        #endregion

        public static Dictionary<string, string> ReadMetadata()
        {
            // Returns a new dictionary each call with case-insensitive ordinal keys; two keys
            // differing only in case would make the initializer throw ArgumentException.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                {"LoopCount" , "50"},
                {"ObrotroCategory" , "VdaDataCollection"},
                {"default" , ""},
                {"sv" , "P=XD,7.24,*,B;G=VDC;S=ConfigSlot"},
                {"RelatedSettings" , "OperationType;NameSpace;ClassName;ClassId"},
                {"Template.Parameter.phase" , "$cpt:Phase.Machine"},
                {"Template.Parameter.path" , "VdaDataCollection\\Config\\0007"},
                {"Template.Parameter.name" , "Properties"},
                {"Template.EditUI" , "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleMultiString"},
                {"Template.InternalName" , "Properties0007"},
            };
        }
    }





}
