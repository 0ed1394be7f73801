/*
 * Stores the share path for the documents folder as one policy setting: a state and a string value
 * held in a private dictionary, plus static metadata for naming and editing it. The category
 * string is the same one FRDocuments_Part reports.
 */
using System;
using System.Collections.Generic;
using Obrotro.GroupPolicy;
using Obrotro.GroupPolicy.GpfxObjects;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects
{
    [DataContract]
    [Description("ObrotroGpfxSetting")]
    public sealed class FRDocumentsPath_Part
    {
        /// <summary>
        /// Holds "State" and "Value" under fixed keys. Neither key exists until its property is
        /// first set.
        /// </summary>
        private readonly Dictionary<string, object> _properties;

        /// <summary>Create a FRDocumentsPath_Part setting with the default options</summary>
        public FRDocumentsPath_Part()
        {
            _properties = new Dictionary<string, object>();
        }

        /// <summary>Gets or sets the state of the setting object.</summary>
        [DataMember]
        public StateDefault State
        {
            get
            {
                // State has no default, so it must be assigned before it is read, or the
                // dictionary indexer throws KeyNotFoundException.
                return (StateDefault)_properties["State"];
            }
            set
            {
                _properties["State"] = value;
            }
        }

        /// <summary>
        /// The UNC path to the file share used for the Documents folder.
        /// </summary>
        [DataMember]
        [Description("SettingParameter")]
        public System.String Value
        {
            // The ContainsKey check makes a never-set path read as "". A path explicitly set to
            // null still reads back as null.
            get { return _properties.ContainsKey("Value") ? (System.String)_properties["Value"] : ""; }
            set { _properties["Value"] = value; }
        }

        /// <summary>
        /// Validate the object after deserializing it.
        /// </summary>
        public void Validate()
        {
        }

        /// <summary>
        /// Returns a fresh dictionary each time, so one caller's edits never reach another caller.
        /// </summary>
        public static Dictionary<string, string> ReadMetadata()
        {
            // Keys are compared with OrdinalIgnoreCase, so a lookup of "DISABLEDVALUE" finds the
            // "DisabledValue" entry.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                { "ObrotroCategory", "UserProfileManager\\FolderRedirection\\FRDocuments" },
                { "default", "" },
                { "EditUI", "ToggledString" },
                { "DisabledValue", "" },
                { "sv", "P=XA;P=XD;G=UPM" },
                { "Template.Parameter.phase", "$cpt:Phase.User" },
                { "Template.Parameter.path", "UserProfileManagerHDX" },
                { "Template.Parameter.name", "FRDocumentsPath" },
                { "Template.Parameter.settingName", "FRDocumentsPath" },
                { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString" },
                { "Template.InternalName", "FRDocumentsPath_Part" },
            };
        }
    }
}
