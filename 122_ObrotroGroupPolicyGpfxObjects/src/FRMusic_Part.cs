using System;
using System.Collections.Generic;
using Obrotro.GroupPolicy;
using Obrotro.GroupPolicy.GpfxObjects;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects
{
    /// <summary>
    /// Policy setting for the music folder's redirection mode. Its sibling FRMusicPath_Part holds
    /// the share path and uses the same ObrotroCategory.
    /// </summary>
    [DataContract]
    [Description("ObrotroGpfxSetting")]
    public sealed class FRMusic_Part
    {
        /// <summary>
        /// Holds State and Value by key. A key is absent until its setter runs, so the getters
        /// decide what an unset entry means.
        /// </summary>
        private readonly Dictionary<string, object> _properties;

        /// <summary>Create a FRMusic_Part setting with the default options</summary>
        public FRMusic_Part()
        {
            _properties = new Dictionary<string, object>();
        }

        /// <summary>Gets or sets the state of the setting object.</summary>
        [DataMember]
        public StateDefault State
        {
            get
            {
                // Reading State before it has been set throws KeyNotFoundException, because State
                // has no fallback.
                return (StateDefault)_properties["State"];
            }
            set
            {
                _properties["State"] = value;
            }
        }

        /// <summary>
        /// Specifies how the files in the folder are to be managed.
        /// </summary>
        [DataMember]
        [Description("SettingParameter")]
        public Obrotro.GroupPolicy.GpfxObjects.FRMusicEnum Value
        {
            // An unset Value reads as RedirectUncPath. If this fallback changes, the "default"
            // metadata entry must change with it.
            get { return _properties.ContainsKey("Value") ? (Obrotro.GroupPolicy.GpfxObjects.FRMusicEnum)_properties["Value"] : Obrotro.GroupPolicy.GpfxObjects.FRMusicEnum.RedirectUncPath; }
            set { _properties["Value"] = value; }
        }

        /// <summary>
        /// Validate the object after deserializing it.
        /// </summary>
        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // Keys are matched case-insensitively. Two keys that differ only in case would make
            // this initializer throw ArgumentException.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                { "ObrotroCategory", "UserProfileManager\\FolderRedirection\\FRMusic" },
                { "default", "FRMusicEnum_RedirectUncPath" },
                { "enumerationType", "FRMusicEnum" },
                { "EditUI", "SimpleEnumeration" },
                { "sv", "P=XA;P=XD;G=UPM" },
                { "Template.Parameter.phase", "$cpt:Phase.User" },
                { "Template.Parameter.path", "UserProfileManagerHDX" },
                { "Template.Parameter.name", "FRMusicEnabled" },
                { "Template.Parameter.settingName", "FRMusicEnabled" },
                { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric" },
                { "Template.InternalName", "FRMusic_Part" },
            };
        }
    }
}
